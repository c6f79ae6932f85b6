/*
 * Shutdown choice: finish every task, or cancel tasks still queued.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using Executors;

namespace Executors
{
    public enum ShutdownMode
    {
        FinishAll,
        CancelQueuedTasks
    }
}
