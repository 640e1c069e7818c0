/*
 * Shows a loading screen while level 1 streams in. The logo spins and grows in, a warning fades up
 * four seconds in, and a loading message then pulses until the level can be loaded and at least
 * eight seconds have passed since start-up. At that point the message fades out, a click-to-start
 * prompt fades in, and a click loads level 1. UpdateGame queues new fades only once the warning is
 * fully shown and the message sprite has no pending actions, so each message fade runs to
 * completion before the next is queued.
 */
using UnityEngine;
using System.Collections;

public class CircleofDeathLoading : Base2DGame
{
	/// <summary>
	/// Time in ms, taken in InitGameVariables, which Init runs before InitGraphics; the
	/// eight-second minimum display time is measured from it.
	/// </summary>
	protected float fLoadingTimer;
	
	// TEXTURES & SPRITES	
	protected PhantomTexture m_pBackgroundTexture;
	protected PhantomTexture m_pLogoTexture;
	protected PhantomSprite m_pLogoSprite;
	protected PhantomTexture m_pWarningTexture;
	protected PhantomSprite m_pWarningSprite;
	protected PhantomTexture m_pLoadMessageTexture;
	protected PhantomSprite m_pLoadMessageSprite;
	protected PhantomTexture m_pClickToStartTexture;
	protected PhantomSprite m_pClickToStartSprite;
	
	// GFX
	public Texture2D gfxBackground;
	public Texture2D gfxLogo;
	public Texture2D gfxWarning;
	public Texture2D gfxLoadMessage;
	public Texture2D gfxClickToStart;

	public CircleofDeathLoading()
	{	
	}
	
	// Calls all init functions
	public override void Init()
	{
		InitGameVariables();
		InitGraphics();
		InitSounds();
	}

	public override void InitGameVariables()
	{
		base.InitGameVariables();
		fLoadingTimer = PhantomUtil.PhantomGetTimeMS();
	}

	public override void InitGraphics()
	{
		base.InitGraphics();
		m_pBackgroundTexture = new PhantomTexture(gfxBackground);

		m_pLogoTexture = new PhantomTexture(gfxLogo, 0.4f, 0.7111111f);
		m_pLogoSprite = new PhantomSprite(m_pLogoTexture);
		m_pLogoSprite.SetMidPosition(0.5f, 0.5f);
		m_pLogoSprite.SetScale(0.0f);
		// The logo grows from 0 to 1.25 over 1 s while turning 1440 degrees (four full turns),
		// then settles from 1.25 to 1 over 250 ms.
		m_pLogoSprite.QueueScale(PhantomUtil.PhantomGetTimeMS(), 0f, 1.25f, 1000f);
		m_pLogoSprite.QueueRotation(PhantomUtil.PhantomGetTimeMS(), 1000f, 0f, 1440f);
		m_pLogoSprite.QueueScale(PhantomUtil.PhantomGetTimeMS() + 1000f, 1.25f, 1f, 250f);

		m_pWarningTexture = new PhantomTexture(gfxWarning, 0.8f, 1.0666667f);
		m_pWarningSprite = new PhantomSprite(m_pWarningTexture);
		m_pWarningSprite.SetMidPosition(0.5f, 0.5f);
		// The warning, message and prompt start fully transparent and are faded up later.
		m_pWarningSprite.SetFadeLevel(0f);

		m_pLoadMessageTexture = new PhantomTexture(gfxLoadMessage, 0.1f, 0.044444446f);
		m_pLoadMessageSprite = new PhantomSprite(m_pLoadMessageTexture);
		m_pLoadMessageSprite.SetMidPosition(0.5f, 0.95f);
		m_pLoadMessageSprite.SetFadeLevel(0f);

		m_pClickToStartTexture = new PhantomTexture(gfxClickToStart, 0.2f, 0.044444446f);
		m_pClickToStartSprite = new PhantomSprite(m_pClickToStartTexture);
		m_pClickToStartSprite.SetMidPosition(0.5f, 0.95f);
		m_pClickToStartSprite.SetFadeLevel(0f);

		// Queue the first main message sprite fade up
		m_pLogoSprite.QueueScale(PhantomUtil.PhantomGetTimeMS(), 0f, 1.25f, 1000f);
		m_pLogoSprite.QueueRotation(PhantomUtil.PhantomGetTimeMS(), 1000f, 0f, 1440f);
		m_pLogoSprite.QueueScale(PhantomUtil.PhantomGetTimeMS() + 1000f, 1.25f, 1f, 250f);
		// The warning fades in over 250 ms, starting 4 s after start-up; once it reaches level 1,
		// UpdateGame starts the message logic.
		m_pWarningSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 4000f, 0f, 1f, 250f);
	}

	public override void InitSounds()
	{
		base.InitSounds();
	}

	// Pre and post physics updates
	public override void UpdateGame()
	{
		if(m_pWarningSprite.GetFadeLevel() == 1f && m_pLoadMessageSprite.ActionsComplete())
		{
			// Message sprite so it loops
			if(Application.CanStreamedLevelBeLoaded(1) && fLoadingTimer < PhantomUtil.PhantomGetTimeMS() - 8000f)
			{
				// The swap is queued only while the prompt is still fully transparent. Example:
				// with fLoadingTimer at 1000 ms, the eight-second test passes from just after 9000
				// ms.
				if(m_pClickToStartSprite.GetFadeLevel() == 0f)
				{
					// Switch from ? sprite to click to start
					m_pLoadMessageSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 250f);
					m_pClickToStartSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 250f, 1f, 250f);
				}
			}
			// Loop ???s
			else
			{
				// fading up
				if(m_pLoadMessageSprite.GetFadeLevel() == 0f)
				{
					// A transparent message fades up over 500 ms; a visible one waits 1 s and then
					// fades down over 500 ms. Because new fades wait for ActionsComplete, this
					// repeats as a pulse.
					m_pLoadMessageSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, 500f);
				}
				// fading down
				else
				{
					m_pLoadMessageSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 1000f, 0f, 500f);
				}
			}
		}
		Draw();
	}
	
	public override void Draw()
	{
		m_pBackgroundTexture.DrawMid(0.5f, 0.5f, null);

		m_pLogoSprite.Update();
		m_pLogoSprite.Draw();

		m_pWarningSprite.Update();
		m_pWarningSprite.Draw();

		m_pLoadMessageSprite.Update();
		m_pLoadMessageSprite.Draw();

		m_pClickToStartSprite.Update();
		m_pClickToStartSprite.Draw();
	}
	
	// Call any outside input handler functions
	public override void HandleInput()
	{
		base.HandleInput();
		// Uses the same stream and eight-second test as UpdateGame, so clicks before then are
		// ignored.
		if(Application.CanStreamedLevelBeLoaded(1) && fLoadingTimer < PhantomUtil.PhantomGetTimeMS() - 8000f && Input.GetMouseButtonUp(0))
		{
			Application.LoadLevel(1);
		}
	}
}
