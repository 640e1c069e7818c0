/// <summary>
/// A rect in fractions of the screen, from its top-left corner.
/// </summary>
public class PhantomRect
{
	public float x;
	public float y;
	public float width;
	public float height;

	public PhantomRect(float fX, float fY, float fWidth, float fHeight)
	{
		x = fX;
		y = fY;
		width = fWidth;
		height = fHeight;
	}

	public bool Contains(PhantomPoint cPoint)
	{
		return cPoint.x >= x && cPoint.x < x + width && cPoint.y >= y && cPoint.y < y + height;
	}

	public PhantomPoint Center()
	{
		return new PhantomPoint(x + width / 2f, y + height / 2f);
	}
}
