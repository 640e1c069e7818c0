using UnityEngine;

/// <summary>
/// Objects appear at a quickening pace; clicking one removes it for 5 points, and the game ends
/// when 10 are on screen.
/// </summary>
public class ClickEm : Base2DGame
{
	// Time
	protected bool bShowingStartScreen;
	protected bool bShowingEndScreen;
	protected int iPlayerScore;
	protected float fNextAddTime;
	
	// TEXTURES & SPRITES	
	protected PhantomTexture m_pStartScreenTexture;
	protected PhantomTexture m_pBackgroundTexture;
	protected PhantomTexture m_pEndScreenTexture;
	/// <summary>
	/// Parallel lists: index i in iObjectType and rObjectRect describe the same object and must be
	/// added and removed together.
	/// </summary>
	protected PhantomArrayList<int> iObjectType = new PhantomArrayList<int>();
	protected PhantomArrayList<PhantomRect> rObjectRect = new PhantomArrayList<PhantomRect>();
	protected PhantomTexture[] m_pObjectTexture = new PhantomTexture[4];
	protected PhantomSprite m_pScoreSprite;
	
	// GFX
	public Texture2D gfxStartScreen;
	public Texture2D gfxEndScreen;
	public Texture2D gfxObjects;
	public Texture2D gfxBackground;
	
	// Hook for any Unity Stuff
	public ClickEm()
	{
	}
	
	// Calls all init functions
	public override void Init()
	{
		InitGameVariables();
		InitCoords();
		InitGraphics();
		InitSounds();
	}

	public override void InitGameVariables()
	{
		base.InitGameVariables();
		bShowingStartScreen = true;
		bShowingEndScreen = false;
		fNextAddTime = PhantomUtil.PhantomGetTimeMS();
		// Clear the array lists
		iObjectType.Clear();
		rObjectRect.Clear();
	}

	public void InitCoords()
	{
	}

	public override void InitGraphics()
	{
		base.InitGraphics();
		// Setup the background textures
		m_pStartScreenTexture = new PhantomTexture(gfxStartScreen, 0.8f, 1.0666667f);
		m_pBackgroundTexture = new PhantomTexture(gfxBackground, 0.8f, 1.0666667f);
		m_pEndScreenTexture = new PhantomTexture(gfxEndScreen, 0.4f, 0.35555556f);
		// Setup the object textures
		m_pObjectTexture[0] = new PhantomTexture(gfxObjects, 0.1f, 0.17777778f, new PhantomRect(0f, 0f, 0.25f, 1f));
		m_pObjectTexture[1] = new PhantomTexture(gfxObjects, 0.1f, 0.17777778f, new PhantomRect(0.25f, 0f, 0.25f, 1f));
		m_pObjectTexture[2] = new PhantomTexture(gfxObjects, 0.1f, 0.17777778f, new PhantomRect(0.5f, 0f, 0.25f, 1f));
		m_pObjectTexture[3] = new PhantomTexture(gfxObjects, 0.1f, 0.17777778f, new PhantomRect(0.75f, 0f, 0.25f, 1f));
		// Setup the score sprite
		m_pScoreSprite = new PhantomSprite(string.Empty, m_pFontArial);
		m_pScoreSprite.SetScale(2.0f);
		m_pScoreSprite.SetTextColor(new PhantomColor(0f, 0f, 0f, 1f));
		m_pScoreSprite.SetMidPosition(0.5f, 0.05f);
	}

	public override void InitSounds()
	{
		base.InitSounds();
	}

	// Pre and post physics updates
	public override void UpdateGame()
	{
		if(bShowingStartScreen == false && bShowingEndScreen == false)
		{
			// See if it is time for the next object
			if(PhantomUtil.PhantomGetTimeMS() > fNextAddTime)
			{
				AddObject();
				// Calculate the delay (between 250ms and 1250ms)
				float fMin = 250f;
				// Each point trims 1 ms off the max, floored at 500; e.g. score 100 gives 1150 ms,
				// and scores of 750 or more give 250..500 ms.
				float fMax = 1250f - iPlayerScore;
				if(fMax < 500f)
				{
					fMax = 500f;
				}
				fNextAddTime = PhantomUtil.PhantomGetTimeMS() + Random.Range(fMin, fMax);
			}
		}
		// Checked after adding, so the 10th object ends the game on the same frame.
		if(iObjectType.Size() >= 10 && bShowingStartScreen == false && bShowingEndScreen == false)
		{
			// Set us to the end...
			bShowingEndScreen = true;
			// fNextAddTime is reused as a 1.5 s lockout so a click already in progress can't
			// dismiss the end screen at once.
			fNextAddTime = PhantomUtil.PhantomGetTimeMS() + 1500f;
		}
		Draw();
	}

	public override void Draw()
	{
		// Drawing the start screen
		if(bShowingStartScreen == true)
		{
			DrawStartScreen();
			return;
		}
		// Standard gameplay drawing...
		m_pBackgroundTexture.DrawMid(0.5f, 0.5f, null);
		for(int i = 0; i < iObjectType.Size(); i++)
		{
			m_pObjectTexture[iObjectType[i]].DrawMid(rObjectRect[i].Center(), null);
		}
		if(bShowingEndScreen == true)
		{
			m_pEndScreenTexture.DrawMid(0.5f, 0.5f, null);
		}
		m_pScoreSprite.SetText("SCORE: " + iPlayerScore.ToString());
		m_pScoreSprite.Update();
		m_pScoreSprite.Draw();
	}
	
	// Call any outside input handler functions
	public override void HandleInput()
	{
		base.HandleInput();
		PhantomPoint cCurrentMouse = PhantomUtil.GetCurrentMouseCoord();
		if(bShowingStartScreen == true)
		{
			if(Input.GetMouseButtonUp(0))
			{
				bShowingStartScreen = false;
				bShowingEndScreen = false;
				// Half a second of grace before the first object.
				fNextAddTime = PhantomUtil.PhantomGetTimeMS() + 500f;
				iPlayerScore = 0;
				rObjectRect.Clear();
				iObjectType.Clear();
			}
			return;
		}
		else if(bShowingEndScreen == true)
		{
			// Return to start screen
			if(Input.GetMouseButtonUp(0))
			{
				if(PhantomUtil.PhantomGetTimeMS() > fNextAddTime)
				{
					// Yep, we can quit
					bShowingStartScreen = true;
					bShowingEndScreen = false;
				}
			}
			return;
		}
		for(int i = 0; i < iObjectType.Size(); i++)
		{
			if(rObjectRect[i].Contains(cCurrentMouse))
			{
				// On the object, click?
				if(Input.GetMouseButtonDown(0))
				{
					iPlayerScore += 5;
					rObjectRect.RemoveAt(i);
					iObjectType.RemoveAt(i);
					// Return after one removal: the lists shifted, and at most one object is taken
					// per click.
					return;
				}
			}
		}
	}
	
	public void DrawStartScreen()
	{
		m_pStartScreenTexture.DrawMid(0.5f, 0.5f, null);
	}
	
	// Must be 20% < 80% and 10% < 90%
	public void AddObject()
	{
		// Random between 0 - 3
		iObjectType.Add(Random.Range(0, 4));
		// Random between 20% - 80%
		float fX = Random.Range(0.2f, 0.8f);
		// Random between 10% - 90%
		float fY = Random.Range(0.1f, 0.9f);
		rObjectRect.Add(PhantomUtil.CreateRectFromCenterCoord(fX, fY, 0.1f, 0.17777778f));
	}
}
