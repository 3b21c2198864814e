/*
 * Shows the end-of-game credits. Start fills the body text mesh with a fixed credits string,
 * copies the body and title text to black shadow meshes, and starts the menu music only when it is
 * not already playing. Update waits pauseDelay seconds, then moves the scrolling parent upward
 * each frame. A Fire1 press, or timeSinceStart passing timeToScrollAll, reveals the loading
 * hourglass and sets loadMenuNextFrame, so the hourglass is moved on-screen one frame before scene
 * 1 is loaded.
 */
using UnityEngine;

public class EndGameScript : MonoBehaviour
{
	private bool firstLoad = true;
	
	public Transform loadingHourglass;
	
	public GameObject soundButtonPress;
	public GameObject soundMenuMusic;
	
	public Transform textTitle;
	public Transform textBody;
	public Transform textTitleShadow;
	public Transform textBodyShadow;
	
	public Transform scrollingTextParent;
	
	public Transform endgameBackground;
	
	private TextMesh titleMesh;
	private TextMesh bodyMesh;
	private TextMesh titleMeshShadow;
	private TextMesh bodyMeshShadow;
	
	private bool loadMenuNextFrame = false;
	
	/// <summary>
	/// timeSinceStart only counts after this pause ends, so with no input the credits exit after
	/// about 2.8 + 38 = 40.8 seconds.
	/// </summary>
	private float pauseDelay = 2.8f;
	private float pauseTimer = 0.0f;
	private float timeSinceStart = 0.0f;
	
	private float timeToScrollAll = 38.0f;
	
	private bool pauseFinished = false;
	
	bool startMenuMusic;
	
	public bool IsIpodMusicPlaying()
	{
		
		// Because this always returns false, the music check in Start depends only on
		// GlobalSettings.soundEnabled.
		return(false);
	}
	
	void Start ()
	{
		HideGUIButton(loadingHourglass);
		
		// Music that is already playing is left alone rather than restarted.
		if(soundMenuMusic.audio.isPlaying)
		{
			startMenuMusic = false;
		}
		else
		{
			startMenuMusic = true;
		}
		
		if(startMenuMusic == true)
		{
			if((GlobalSettings.soundEnabled == true) && (IsIpodMusicPlaying() == false))
			{
				soundMenuMusic.audio.Play();
			}
		}
		
		
		endgameBackground.renderer.material.color = new Color(0.8f,0.8f,0.8f,1.0f);
		
		titleMesh = textTitle.GetComponent("TextMesh") as TextMesh;
		bodyMesh = textBody.GetComponent("TextMesh") as TextMesh;
		
		titleMeshShadow = textTitleShadow.GetComponent("TextMesh") as TextMesh;
		bodyMeshShadow = textBodyShadow.GetComponent("TextMesh") as TextMesh;
		
		textTitleShadow.renderer.material.color = new Color(0.0f,0.0f,0.0f,1.0f);
		bodyMeshShadow.renderer.material.color = new Color(0.0f,0.0f,0.0f,1.0f);

		bodyMesh.text =
		"Stickman Skater - (c) Northwind Studio 2010\n\n" +
		"Published by Bluefern Publishing\n" +
		"www.publisher.example\n\n" + 
		"Programming & Art - Alex Morgan\n" +
		"Animation & Design - Sam Carter\n\n\n\n" +

		"Promotional Art:\n" +
		"Chris Walker\n\n" +
	
		"Beta Testers:\n" +
		"Dan Brooks                 Drew Ellis\n" +
		"Nina Patel                Jay Bell\n" +
		"Noah Fisher            Cole Bennett\n\n" +

		"Northwind Studio thanks:\n" +
		"Forumheads at skateboard.com.au\n" +
		"Nina Patel, Drew Ellis, Kim Grant,\nMax Collins, J Morgan, Dale Murphy\n" +
		"Lisa Price, Glen Howard, Joel Parker\n" +
		"Jared Stone-ward, Leo Turner, Owen Fowler\n" +
		"Ross Tanner, RB, Ian Hunt, Evan Ford\n" +
		"Ryan at Prime31, Skyforge, toucharcade.com\n" + 
		"Toby Dunn, Kyle Dawson, Derek Gray\n" +
		"Tim Flynn, Dylan Drake, Carl Nash\n" +
		"The Local, Stickfan, Anyone else we forgot...\n\n" +
		"\n\n\n\n\n\n" +
		"Sean Carver Forever - R.I.P.\n\n";
		
		// The shadow meshes copy the text only after the body is filled, so they always match what
		// was set here.
		bodyMeshShadow.text = bodyMesh.text;
		titleMeshShadow.text = titleMesh.text;
	}
	
	void PlayAudio(GameObject audioObj)
	{
		if(GlobalSettings.soundEnabled == true)
		{
			// soundVolume is read as a percentage scaled to 0..1, so 75 gives a volume of 0.75.
			audioObj.audio.volume = ((GlobalSettings.soundVolume / 100.0f) * 1.0f);
	
			audioObj.audio.Play();
		}
	}
	
	/// <summary>
	/// Hiding shifts the transform 99999 units left, and ShowGUIButton shifts it back. The -200
	/// threshold makes repeated calls do nothing, so x = 5 becomes -99994 once and returns to 5.
	/// </summary>
	void HideGUIButton(Transform buttonToHide)
	{
		if(buttonToHide.position.x > -200.0f)
		{
			buttonToHide.position = new Vector3(buttonToHide.position.x - 99999.0f, buttonToHide.position.y, buttonToHide.position.z);
		}
	}
    void ShowGUIButton(Transform buttonToHide)
	{
		if(buttonToHide.position.x < -200.0f)
		{
			buttonToHide.position = new Vector3(buttonToHide.position.x + 99999.0f, buttonToHide.position.y, buttonToHide.position.z);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(firstLoad)
		{
			firstLoad = false;
		}
		
		if(pauseFinished == false)
		{
			pauseTimer += Time.deltaTime;
			
			if(pauseTimer > pauseDelay)
			{
				pauseFinished = true;
			}
			
		}
		else
		{
			timeSinceStart += Time.deltaTime;
			
			// Moves the credits 0.7 units per second along local y, about 26.6 units over the 38
			// second scroll.
			scrollingTextParent.Translate(0,0.7f * Time.deltaTime, 0.0f);
		}
	
		
		// The pending load is checked before any new trigger, so the level loads on the frame
		// after Fire1 or the timeout sets the flag.
		if(loadMenuNextFrame == true)
		{
			Application.LoadLevel(1);
		}
		else if(Input.GetButtonDown("Fire1"))
		{
			ShowGUIButton(loadingHourglass);
			
			loadMenuNextFrame = true;
			
			// The button sound plays only on a manual skip, not when the scroll times out.
			PlayAudio(soundButtonPress);
		}
		else if(timeSinceStart > timeToScrollAll )
		{
			ShowGUIButton(loadingHourglass);
			
			loadMenuNextFrame = true;
		}
	}
}
