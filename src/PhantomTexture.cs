using UnityEngine;

/// <summary>
/// An image, or a part of one, with a size in fractions of the screen.
/// </summary>
public class PhantomTexture
{
	// Stands in for a missing sprite: scale 1, no rotation, no fade.
	protected static PhantomSprite m_pPlainSprite = new PhantomSprite((PhantomTexture)null);

	protected Texture2D m_pImage;
	protected float fWidth;
	protected float fHeight;
	protected PhantomRect rPart;

	// Without a size it covers the whole screen.
	public PhantomTexture(Texture2D pImage) : this(pImage, 1f, 1f)
	{
	}

	public PhantomTexture(Texture2D pImage, float fTextureWidth, float fTextureHeight) : this(pImage, fTextureWidth, fTextureHeight, new PhantomRect(0f, 0f, 1f, 1f))
	{
	}

	// rImagePart is the region of the image drawn, in fractions of the image.
	public PhantomTexture(Texture2D pImage, float fTextureWidth, float fTextureHeight, PhantomRect rImagePart)
	{
		m_pImage = pImage;
		fWidth = fTextureWidth;
		fHeight = fTextureHeight;
		rPart = rImagePart;
	}

	public void DrawMid(float fX, float fY, PhantomSprite pSprite)
	{
		Draw(PhantomUtil.CreateRectFromCenterCoord(fX, fY, fWidth, fHeight), pSprite);
	}

	public void DrawMid(PhantomPoint cPoint, PhantomSprite pSprite)
	{
		DrawMid(cPoint.x, cPoint.y, pSprite);
	}

	// Fills the rect, with the sprite's scale, rotation and fade; a null sprite draws it plain.
	public void Draw(PhantomRect rRect, PhantomSprite pSprite)
	{
		// The engine's texture coordinates count from the bottom-left of the image.
		Rect cTexCoords = new Rect(rPart.x, 1f - rPart.y - rPart.height, rPart.width, rPart.height);
		(pSprite != null ? pSprite : m_pPlainSprite).DrawScaled(rRect, cRect => GUI.DrawTextureWithTexCoords(cRect, m_pImage, cTexCoords));
	}
}
