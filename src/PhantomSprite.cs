using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A texture, or a line of text, centred on its mid position with a scale, a rotation (degrees) and
/// a fade level (alpha 0 to 1), and a queue of timed actions that change them.
/// </summary>
public class PhantomSprite
{
	// The height of a line of text at scale 1, in pixels.
	protected const float TEXT_HEIGHT = 22f;

	protected PhantomTexture m_pTexture;
	protected string sText;
	protected Font m_pFont;
	protected PhantomColor m_pTextColor = new PhantomColor(1f, 1f, 1f, 1f);
	protected PhantomPoint m_pMidPosition = new PhantomPoint(0.5f, 0.5f);
	protected float fScale = 1f;
	protected float fRotation;
	protected float fFadeLevel = 1f;
	protected List<PhantomSpriteAction> m_pActions = new List<PhantomSpriteAction>();

	public PhantomSprite(PhantomTexture pTexture)
	{
		m_pTexture = pTexture;
	}

	public PhantomSprite(string sSpriteText, Font pFont)
	{
		sText = sSpriteText;
		m_pFont = pFont;
	}

	public void SetMidPosition(float fX, float fY)
	{
		m_pMidPosition = new PhantomPoint(fX, fY);
	}

	public PhantomPoint GetMidPosition()
	{
		return m_pMidPosition;
	}

	public void SetScale(float fNewScale)
	{
		fScale = fNewScale;
	}

	public float GetScale()
	{
		return fScale;
	}

	public void SetRotation(float fDegrees)
	{
		fRotation = fDegrees;
	}

	public void SetFadeLevel(float fLevel)
	{
		fFadeLevel = fLevel;
	}

	public float GetFadeLevel()
	{
		return fFadeLevel;
	}

	public void SetText(string sNewText)
	{
		sText = sNewText;
	}

	public void SetTextColor(PhantomColor pColor)
	{
		m_pTextColor = pColor;
	}

	// Each action waits for its start time (ms, from PhantomGetTimeMS); actions whose times overlap
	// run together.
	public void QueueMove(float fStart, PhantomPoint cDest, float fDuration)
	{
		QueueAction(fStart, fDuration, null, new float[] { cDest.x, cDest.y }, () => new float[] { m_pMidPosition.x, m_pMidPosition.y }, rValue => SetMidPosition(rValue[0], rValue[1]));
	}

	public void QueueScale(float fStart, float fFrom, float fTo, float fDuration)
	{
		QueueAction(fStart, fDuration, new float[] { fFrom }, new float[] { fTo }, null, rValue => fScale = rValue[0]);
	}

	public void QueueRotation(float fStart, float fDuration, float fFrom, float fTo)
	{
		QueueAction(fStart, fDuration, new float[] { fFrom }, new float[] { fTo }, null, rValue => fRotation = rValue[0]);
	}

	public void QueueFade(float fStart, float fFrom, float fTo, float fDuration)
	{
		QueueAction(fStart, fDuration, new float[] { fFrom }, new float[] { fTo }, null, rValue => fFadeLevel = rValue[0]);
	}

	// Fades from the level the sprite has when the fade starts.
	public void QueueFade(float fStart, float fTo, float fDuration)
	{
		QueueAction(fStart, fDuration, null, new float[] { fTo }, () => new float[] { fFadeLevel }, rValue => fFadeLevel = rValue[0]);
	}

	protected void QueueAction(float fStart, float fDuration, float[] rFrom, float[] rTo, Func<float[]> pGetValue, Action<float[]> pSetValue)
	{
		PhantomSpriteAction pAction = new PhantomSpriteAction();
		pAction.fStart = fStart;
		pAction.fDuration = fDuration;
		pAction.rFrom = rFrom;
		pAction.rTo = rTo;
		pAction.pGetValue = pGetValue;
		pAction.pSetValue = pSetValue;
		m_pActions.Add(pAction);
	}

	// Brings every action to the current time; finished ones leave the queue.
	public void Update()
	{
		float fTime = PhantomUtil.PhantomGetTimeMS();
		m_pActions.RemoveAll(pAction => pAction.Update(fTime));
	}

	// True only when the queue is empty: an action still waiting for its start is not complete.
	public bool ActionsComplete()
	{
		return m_pActions.Count == 0;
	}

	public void ClearActionsQueue()
	{
		m_pActions.Clear();
	}

	public void Draw()
	{
		if(m_pTexture != null)
		{
			m_pTexture.DrawMid(m_pMidPosition, this);
			return;
		}
		GUIStyle pStyle = new GUIStyle();
		pStyle.font = m_pFont;
		pStyle.alignment = TextAnchor.MiddleCenter;
		pStyle.normal.textColor = new Color(m_pTextColor.r, m_pTextColor.g, m_pTextColor.b, m_pTextColor.a);
		// Centred in a line as wide as the screen; the scale sets the font size with the line's height.
		DrawScaled(PhantomUtil.CreateRectFromCenterCoord(m_pMidPosition.x, m_pMidPosition.y, 1f, TEXT_HEIGHT / Screen.height), cRect =>
		{
			pStyle.fontSize = (int)cRect.height;
			GUI.Label(cRect, sText, pStyle);
		});
	}

	// Draws into the rect scaled about its centre, rotated about it and faded, as this sprite is.
	public void DrawScaled(PhantomRect rRect, Action<Rect> pDraw)
	{
		PhantomPoint cCenter = rRect.Center();
		Vector2 cPivot = new Vector2(cCenter.x * Screen.width, cCenter.y * Screen.height);
		float fPixelWidth = rRect.width * fScale * Screen.width;
		float fPixelHeight = rRect.height * fScale * Screen.height;
		GUI.color = new Color(1f, 1f, 1f, fFadeLevel);
		GUIUtility.RotateAroundPivot(fRotation, cPivot);
		pDraw(new Rect(cPivot.x - fPixelWidth / 2f, cPivot.y - fPixelHeight / 2f, fPixelWidth, fPixelHeight));
		GUIUtility.RotateAroundPivot(-fRotation, cPivot);
		GUI.color = new Color(1f, 1f, 1f, 1f);
	}
}
