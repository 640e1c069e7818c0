/// <summary>
/// A point in fractions of the screen: (0,0) top-left, (1,1) bottom-right.
/// </summary>
public class PhantomPoint
{
	public float x;
	public float y;

	public PhantomPoint(float fX, float fY)
	{
		x = fX;
		y = fY;
	}
}
