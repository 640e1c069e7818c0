/*
 * Runs a ten-asteroid shooting game with a start screen, a play phase and an end screen, switched
 * by two flags. A click on the start screen resets the score and count and launches the first
 * asteroid. Each launch sends one sprite from off the left edge to past the right edge on a queued
 * move and spin. A click during play, when the gun is ready, sends both plasma shots from the
 * bottom corners to the mouse while they shrink. UpdateGame clamps the reticle, scores a hit once
 * shot 0 finishes inside the asteroid's box, relaunches finished asteroids until ten have gone,
 * then draws.
 */
using UnityEngine;

public class AsteroidShooter : Base2DGame
{
	protected bool bShowingStartScreen;
	protected bool bShowingEndScreen;
	/// <summary>
	/// True while no shot is in flight; a firing click clears it, and UpdateGame sets it again once
	/// shot 0's queued actions complete.
	/// </summary>
	protected bool bReadyToFire;
	/// <summary>
	/// Counts launches, not hits; LaunchAsteroid increments it, and UpdateGame ends the round once
	/// it reaches 10 and the last flight finishes.
	/// </summary>
	protected int iAsteroidNumber;
	protected int iPlayerScore;
	protected PhantomPoint pReticlePos;
	
	// TEXTURES & SPRITES	
	protected PhantomTexture m_pStartScreenTexture;
	protected PhantomTexture m_pBackgroundTexture;
	protected PhantomTexture m_pDashGUITexture;
	protected PhantomTexture m_pReticleTexture;
	protected PhantomTexture m_pPlasmaShotTexture;
	protected PhantomTexture m_pAsteroidTexture;
	protected PhantomSprite m_pAsteroidSprite;
	/// <summary>
	/// Two shots fired together from the bottom left and right corners; only shot 0 is tested for
	/// hits.
	/// </summary>
	protected PhantomSprite[] m_pPlasmaShotSprite = new PhantomSprite[2];
	protected PhantomTexture m_pHitEffectTexture;
	protected PhantomSprite m_pScoreSprite;
	protected PhantomTexture m_pEndScreenTexture;
	
	// GFX
	public Texture2D gfxStartScreen;
	public Texture2D gfxBackground;
	public Texture2D gfxDashGUI;
	public Texture2D gfxReticle;
	public Texture2D gfxPlasmaShot;
	public Texture2D gfxAsteroid;
	public Texture2D gfxHitEffect;
	public Texture2D gfxEndScreen;
	
	// Hook for any Unity Stuff
	public AsteroidShooter()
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
	}

	public void InitCoords()
	{
		pReticlePos = new PhantomPoint(0.5f, 0.5f);
	}

	public override void InitGraphics()
	{
		base.InitGraphics();
		// Setup the textures
		m_pStartScreenTexture = new PhantomTexture(gfxStartScreen, 0.8f, 1.0666667f);
		m_pBackgroundTexture = new PhantomTexture(gfxBackground, 0.8f, 1.0666667f);
		m_pDashGUITexture = new PhantomTexture(gfxDashGUI, 0.8f, 1.0666667f);
		m_pReticleTexture = new PhantomTexture(gfxReticle, 1.6f, 2.8444445f);
		m_pPlasmaShotTexture = new PhantomTexture(gfxPlasmaShot, 0.025f, 0.044444446f);
		m_pPlasmaShotSprite[0] = new PhantomSprite(m_pPlasmaShotTexture);
		m_pPlasmaShotSprite[1] = new PhantomSprite(m_pPlasmaShotTexture);
		m_pPlasmaShotSprite[0].SetMidPosition(0.1f, 1f);
		m_pPlasmaShotSprite[1].SetMidPosition(0.9f, 1f);
		m_pAsteroidTexture = new PhantomTexture(gfxAsteroid, 0.1f, 0.17777778f);
		m_pAsteroidSprite = new PhantomSprite(m_pAsteroidTexture);
		// Starts off screen so nothing shows before the first launch.
		m_pAsteroidSprite.SetMidPosition(-1f, 0f);
		m_pHitEffectTexture = new PhantomTexture(gfxHitEffect, 0.1f, 0.17777778f);
		m_pScoreSprite = new PhantomSprite(string.Empty, m_pFontArial);
		m_pScoreSprite.SetTextColor(new PhantomColor(1f, 0f, 0f, 1f));
		m_pScoreSprite.SetMidPosition(0.18f, 0.03f);
		m_pEndScreenTexture = new PhantomTexture(gfxEndScreen, 0.4f, 0.35555556f);
	}

	public override void InitSounds()
	{
		base.InitSounds();
	}

	// Pre and post physics updates
	public override void UpdateGame()
	{
		PhantomPoint cCurrentMouse = PhantomUtil.GetCurrentMouseCoord();
		// Keep the reticle on the screen at all times
		if(cCurrentMouse.x <= 0.5f)
		{
			// Clamps x to 0.2–0.8 and y to 0.1–0.9, so a mouse at x 0.05 puts the reticle at 0.2
			// and one at 0.95 puts it at 0.8. Shots still aim at the raw mouse point.
			pReticlePos.x = Mathf.Max(0.2f, cCurrentMouse.x);
		}
		else
		{
			pReticlePos.x = Mathf.Min(0.8f, cCurrentMouse.x);
		}
		if(cCurrentMouse.y <= 0.5f)
		{
			pReticlePos.y = Mathf.Max(0.1f, cCurrentMouse.y);
		}
		else
		{
			pReticlePos.y = Mathf.Min(0.9f, cCurrentMouse.y);
		}
		// See if we need to ready the gun
		if(bReadyToFire == false && bShowingStartScreen == false && m_pPlasmaShotSprite[0].ActionsComplete())
		{
			// Check for the hit
			PhantomRect cAsteroidHit = PhantomUtil.CreateRectFromCenterCoord(m_pAsteroidSprite.GetMidPosition().x, m_pAsteroidSprite.GetMidPosition().y, 0.1f, 0.17777778f);
			// Runs once per shot, on the first frame after shot 0 has finished its move. The box
			// has the asteroid texture's width and height, so a hit means the shot ended inside
			// the drawn asteroid.
			if(cAsteroidHit.Contains(m_pPlasmaShotSprite[0].GetMidPosition()))
			{
				iPlayerScore++;
				m_pAsteroidSprite.ClearActionsQueue();
				// A hit stops the asteroid's flight and parks it at the launch point
				// LaunchAsteroid uses.
				m_pAsteroidSprite.SetMidPosition(-0.25f, 0.75f);
			}
			// Both shots go back to their corners and the gun is ready again, hit or miss.
			m_pPlasmaShotSprite[0].SetMidPosition(0.1f, 1f);
			m_pPlasmaShotSprite[1].SetMidPosition(0.9f, 1f);
			bReadyToFire = true;
		}
		if(bShowingStartScreen == false && bShowingEndScreen == false)
		{
			if(m_pAsteroidSprite.ActionsComplete())
			{
				// Example: after the tenth launch iAsteroidNumber is 10, so when that asteroid's
				// flight and spin complete the end screen shows instead of a new launch.
				if(iAsteroidNumber < 10)
				{
					LaunchAsteroid();
				}
				else
				{
					bShowingEndScreen = true;
				}
			}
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
		m_pAsteroidSprite.Update();
		m_pAsteroidSprite.Draw();
		// Check for asteroid hit
		if(m_pPlasmaShotSprite[0].GetScale() < 0.2f)
		{
			// Shot 0 shrinks from scale 2 to 0.1, so below 0.2 it is near the end of its flight.
			// The hit effect is drawn only then, and only while the shot's centre is inside the
			// asteroid's box.
			PhantomRect cAsteroidHit = PhantomUtil.CreateRectFromCenterCoord(m_pAsteroidSprite.GetMidPosition().x, m_pAsteroidSprite.GetMidPosition().y, 0.1f, 0.17777778f);
			if(cAsteroidHit.Contains(m_pPlasmaShotSprite[0].GetMidPosition()))
			{
				m_pHitEffectTexture.DrawMid(cAsteroidHit.Center(), null);
			}
		}
		m_pPlasmaShotSprite[0].Update();
		m_pPlasmaShotSprite[1].Update();
		m_pPlasmaShotSprite[0].Draw();
		m_pPlasmaShotSprite[1].Draw();
		// The reticle and dash overlay are drawn after the asteroid and shots so they sit on top
		// of them.
		m_pReticleTexture.DrawMid(pReticlePos, null);
		m_pDashGUITexture.DrawMid(0.5f, 0.5f, null);
		m_pScoreSprite.SetText("SCORE: " + iPlayerScore.ToString() + " / 10");
		m_pScoreSprite.Update();
		m_pScoreSprite.Draw();
		if(bShowingEndScreen == true)
		{
			// The end screen is drawn over the play scene instead of in place of it.
			m_pEndScreenTexture.DrawMid(0.5f, 0.5f, null);
		}
	}

	public void LaunchAsteroid()
	{
		// The count rises at launch, so the asteroid in flight is already counted.
		iAsteroidNumber++;
		// Set it to just off screen on the left
		m_pAsteroidSprite.SetMidPosition(-0.25f, 0.75f);
		float fLaunchTime = PhantomUtil.PhantomGetTimeMS();
		// Between 0.5s and 2s we'll launch the asteroid
		fLaunchTime += Random.Range(500f, 2000f);
		// We are aiming for this...
		PhantomPoint cDest = new PhantomPoint(1.25f, Random.Range(0.1f, 0.9f));
		// Between 3-6s flight time
		float fFlightTime = Random.Range(3000f, 6000f);
		// The move and the rotation share a start time and a duration, so the spin lasts exactly
		// as long as the flight: it starts 0.5–2 s from now and takes 3–6 s.
		m_pAsteroidSprite.QueueMove(fLaunchTime, cDest, fFlightTime);
		// Between 1-3 tumbles
		int iRandSpins = Random.Range(1, 4);
		// Resetting to 0 lets the queued turn run from 0 to 360, 720 or 1080 degrees, since the
		// integer Range excludes its upper bound of 4.
		m_pAsteroidSprite.SetRotation(0f);
		m_pAsteroidSprite.QueueRotation(fLaunchTime, fFlightTime, 0f, iRandSpins * 360f);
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
				// Starting a round resets the counters here rather than in InitGameVariables, so
				// every replay from the start screen begins at zero.
				bReadyToFire = true;
				iAsteroidNumber = 0;
				iPlayerScore = 0;
				LaunchAsteroid();
			}
			return;
		}
		else if(bShowingEndScreen == true)
		{
			// Return to start screen
			if(Input.GetMouseButtonUp(0))
			{
				bShowingEndScreen = false;
				bShowingStartScreen = true;
				return;
			}
			return;
		}
		if(Input.GetMouseButtonDown(0))
		{
			if(bReadyToFire == true)
			{
				// Cleared at once so further clicks are ignored until UpdateGame sees shot 0
				// finish.
				bReadyToFire = false;
				// Gun per real speed -
				// 0.75 s
				m_pPlasmaShotSprite[0].SetMidPosition(0.1f, 1f);
				m_pPlasmaShotSprite[1].SetMidPosition(0.9f, 1f);
				m_pPlasmaShotSprite[0].SetScale(2f);
				m_pPlasmaShotSprite[1].SetScale(2f);
				// Both shots aim at this frame's mouse point and shrink from 2 to 0.1 over the
				// same 750 ms as the move.
				m_pPlasmaShotSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS(), cCurrentMouse, 750f);
				m_pPlasmaShotSprite[1].QueueMove(PhantomUtil.PhantomGetTimeMS(), cCurrentMouse, 750f);
				m_pPlasmaShotSprite[0].QueueScale(PhantomUtil.PhantomGetTimeMS(), 2f, 0.1f, 750f);
				m_pPlasmaShotSprite[1].QueueScale(PhantomUtil.PhantomGetTimeMS(), 2f, 0.1f, 750f);
			}
		}
	}
	
	public void DrawStartScreen()
	{
		m_pStartScreenTexture.DrawMid(0.5f, 0.5f, null);
	}
}
