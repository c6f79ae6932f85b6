/*
 * Internal contract for work that can be run, or cancelled with a reason.
 */
using Executors;
using UnityEngine;

namespace Executors {
    #pragma warning disable 612
    
    interface IWorkItem
    {
        void Execute();
        void Cancel (string reason);
    }

    #pragma warning restore 612
}
