using UnityEngine;

public class TryNumber : MonoBehaviour {
	public int Number;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	[ContextMenu("Print")]
	void Print()
	{
		int tagLength = 0;
		int tagP = Number;
		while(tagP >0)
		{
			print("HaveN_P:"+tagP);
			tagP /=10;
			print("HaveN_E:"+tagP);
			tagLength++;
		}
		print("Length:"+tagLength);
	}
}
