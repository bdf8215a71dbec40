/*
 * Queues byte messages and each FixedUpdate hands them, oldest first, to the haveEvent handler
 * chosen by their first four bytes.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZMessageCenter : MonoBehaviour {
	public delegate void delegateList(byte[] Mes);
	private List<byte[]> haveReMes = new List<byte[]>();
	public List<delegateList> haveEvent = new List<delegateList>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void CheckReMes()
	{
		while(haveReMes.Count>0)
		{
			byte[] newBytesFlag = new byte[4];
			System.Array.Copy(haveReMes[0],0,newBytesFlag,0,newBytesFlag.Length);
			// On a little-endian machine, bytes 02 00 00 00 pass the whole message to
			// haveEvent[2]; an index at or past Count is just discarded.
			int newBytesFlagIndext = System.BitConverter.ToInt32(newBytesFlag,0);
			if(newBytesFlagIndext<haveEvent.Count)
			{
				haveEvent[newBytesFlagIndext](haveReMes[0]);
			}
			
			haveReMes.RemoveAt(0);
		}
	}

	public void AddReMes(byte[] Mes)
	{
		haveReMes.Add(Mes);
	}

	void FixedUpdate()
	{
		CheckReMes ();
	}
}
