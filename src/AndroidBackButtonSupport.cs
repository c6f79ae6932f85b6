using UnityEngine;

public class AndroidBackButtonSupport : MonoBehaviour
{
	public void SetNguiReference(UIRoot ngui)
	{
	}
}
