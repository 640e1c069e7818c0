using UnityEngine;

/// <summary>
/// Nine-game grid menu; the hovered cell is highlighted and clicking loads the matching level.
/// </summary>
public class BundleMenu : Base2DGame
{
	// TEXTURES & SPRITES	
	protected PhantomTexture m_pMenuTexture;
	protected PhantomTexture m_pSelectTexture;
	
	// RECTS
	protected PhantomRect[] rGameButton = new PhantomRect[9];
	
	// GFX
	public Texture2D gfxMenu;
	public Texture2D gfxSelectBox;

	public BundleMenu()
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
	}

	public void InitCoords()
	{
		// Three columns by three rows; index = column*3 + row, and the index maps to level i + 1.
		rGameButton[0] = new PhantomRect(0.1484375f, 0.14305556f, 0.2328125f, 0.26666668f);
		rGameButton[1] = new PhantomRect(0.1484375f, 0.4138889f, 0.2328125f, 0.26666668f);
		rGameButton[2] = new PhantomRect(0.1484375f, 0.675f, 0.2328125f, 0.26666668f);
		rGameButton[3] = new PhantomRect(0.38515624f, 0.14305556f, 0.2328125f, 0.26666668f);
		rGameButton[4] = new PhantomRect(0.38515624f, 0.4138889f, 0.2328125f, 0.26666668f);
		rGameButton[5] = new PhantomRect(0.38515624f, 0.675f, 0.2328125f, 0.26666668f);
		rGameButton[6] = new PhantomRect(0.61796874f, 0.14305556f, 0.2328125f, 0.26666668f);
		rGameButton[7] = new PhantomRect(0.61796874f, 0.4138889f, 0.2328125f, 0.26666668f);
		rGameButton[8] = new PhantomRect(0.61796874f, 0.675f, 0.2328125f, 0.26666668f);
	}

	public override void InitGraphics()
	{
		base.InitGraphics();
		m_pMenuTexture = new PhantomTexture(gfxMenu, 0.8f, 1.0666667f);
		m_pSelectTexture = new PhantomTexture(gfxSelectBox);
	}

	public override void InitSounds()
	{
		base.InitSounds();
	}

	// Pre and post physics updates
	public override void UpdateGame()
	{
		Draw();
	}
	
	public override void Draw()
	{
		m_pMenuTexture.DrawMid(0.5f, 0.5f, null);
		for (int i = 0; i < 9; i++) 
		{
			if(rGameButton[i].Contains(PhantomUtil.GetCurrentMouseCoord()))
			{
				m_pSelectTexture.Draw(rGameButton[i], null);
				// Stops at the first hit so overlapping cells can't draw two highlights.
				break;
			}
		}
	}
	
	// Call any outside input handler functions
	public override void HandleInput()
	{
		base.HandleInput();
		PhantomPoint cCurrentMouse = PhantomUtil.GetCurrentMouseCoord();
		for (int i = 0; i < 9; i++) 
		{
			if(rGameButton[i].Contains(cCurrentMouse) && Input.GetMouseButtonUp(0))
			{
				// This code is dependent on the order in Unity's File -> Build Settings so order the downloads and build wisely!!!
				// Download 1 must be the game that we're currently in...
				Application.LoadLevel(i + 1);
			}
		}
	}
}
