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
		int numberLength = 0;
		int nowNumber = Number;
		// Counts decimal digits by dividing by 10. For example, 305 gives 3. Zero or a negative
		// Number gives length 0.
		while(nowNumber >0)
		{
			print("HaveN_P:"+nowNumber);
			nowNumber /=10;
			print("HaveN_E:"+nowNumber);
			numberLength++;
		}
		print("Length:"+numberLength);
	}
}
