/*
 * Linearly remaps Indext's absolute distance from FormStart onto the ToStart to ToEnd range; for
 * example, (0,10,100,200,5) gives 150.
 */
using UnityEngine;

public static class ZMathf{

	public static float FloatToFloat(float FormStart,float FormEnd,float ToStart,float ToEnd,float Indext)
	{
		float nowFormJue = FormEnd - FormStart;
		float nowFormIndext = (Mathf.Abs (Indext - FormStart)) / (Mathf.Abs (nowFormJue));

		float nowToJue = ToEnd - ToStart;
		float nowShowJue = nowToJue * nowFormIndext;
		float reValue = ToStart + nowShowJue;
		return reValue;
	}
}
