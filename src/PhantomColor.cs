/// <summary>
/// A colour, each part from 0 to 1.
/// </summary>
public class PhantomColor
{
	public float r;
	public float g;
	public float b;
	public float a;

	public PhantomColor(float fR, float fG, float fB, float fA)
	{
		r = fR;
		g = fG;
		b = fB;
		a = fA;
	}
}
