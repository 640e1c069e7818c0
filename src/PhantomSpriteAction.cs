using System;

/// <summary>
/// One of a sprite's timed actions: from its start time (ms) it takes a value from rFrom to rTo in
/// a straight line over its duration.
/// </summary>
public class PhantomSpriteAction
{
	public float fStart;
	public float fDuration;
	// Null for an action that goes from the value the sprite has when it starts.
	public float[] rFrom;
	public float[] rTo;
	public Func<float[]> pGetValue;
	public Action<float[]> pSetValue;

	// Brings the action to the time; true once it is done, with exactly its end value set.
	public bool Update(float fTime)
	{
		if(fTime < fStart)
		{
			return false;
		}
		if(rFrom == null)
		{
			rFrom = pGetValue();
		}
		float fAmount = fDuration > 0f ? Math.Min(1f, (fTime - fStart) / fDuration) : 1f;
		float[] rValue = new float[rTo.Length];
		for(int i = 0; i < rTo.Length; i++)
		{
			rValue[i] = rFrom[i] * (1f - fAmount) + rTo[i] * fAmount;
		}
		pSetValue(rValue);
		return fAmount >= 1f;
	}
}
