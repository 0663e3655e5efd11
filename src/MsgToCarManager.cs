/*
 * Sends the method name held in msg to CarManager on each click.
 */
using UnityEngine;

[System.Serializable]
public class MsgToCarManager : MonoBehaviour
{
	public GameObject CarManager;
	public string msg;
	
	public virtual void Start ()
	{
	}
	
	public virtual void OnClick ()
	{
		CarManager.SendMessage(msg);
	}
	
	public virtual void Main ()
	{
	}
}
