// Stand-in for the iTween animation package (API contract; behaviour to be filled in).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeOutExpo, easeOutBack, linear }
	public static Hashtable Hash(params object[] args) { Hashtable h = new Hashtable(); for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1]; return h; }
	public static void ValueTo(GameObject target, Hashtable args) { }
	public static void MoveTo(GameObject target, Hashtable args) { }
	public static void ScaleTo(GameObject target, Hashtable args) { }
	public static void Stop(GameObject target) { }
}
