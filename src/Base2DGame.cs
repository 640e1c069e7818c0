using UnityEngine;

/// <summary>
/// Base of each level: the engine's Start runs Init, its Update runs HandleInput, and UpdateGame,
/// which draws, runs once a frame from OnGUI.
/// </summary>
public class Base2DGame : MonoBehaviour
{
	protected Font m_pFontArial;

	public void Start()
	{
		Init();
	}

	public void Update()
	{
		HandleInput();
	}

	public void OnGUI()
	{
		// OnGUI runs for several events a frame; only the repaint draws.
		if(Event.current.type == EventType.Repaint)
		{
			UpdateGame();
		}
	}

	public virtual void Init()
	{
	}

	public virtual void InitGameVariables()
	{
	}

	public virtual void InitGraphics()
	{
		m_pFontArial = Resources.GetBuiltinResource<Font>("Arial.ttf");
	}

	public virtual void InitSounds()
	{
	}

	public virtual void UpdateGame()
	{
	}

	public virtual void Draw()
	{
	}

	public virtual void HandleInput()
	{
	}
}
