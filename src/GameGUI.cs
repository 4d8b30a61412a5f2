/*
 * Lays out a set of UI elements once, in Start, by reading the width and height of the object
 * tagged "Canvas" and setting each assigned RectTransform's sizeDelta and anchoredPosition as
 * fractions of those two values. Nothing is recomputed afterwards, so a canvas resized later keeps
 * the startup layout. Several positions read the element's own rect after its sizeDelta is set, so
 * for each element the size assignment must come first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameGUI : MonoBehaviour {
	
	/// <summary>
	/// Canvas size in canvas units, captured once in Start; every size and offset below scales from
	/// these two values.
	/// </summary>
	private float screenWidth;
	private float screenHeight;
	
	public RectTransform iName;
	public RectTransform iLeft;
	public RectTransform iRight;
	public RectTransform iBegin;
    public RectTransform iBeginBackground;
	public RectTransform iStart;
	
	public RectTransform gPause;
	public RectTransform gTime;
	public RectTransform gScore;
	public RectTransform gSoakbox;
	public RectTransform gSoakbar;
	public RectTransform gSoakfill;
	public RectTransform gLeft;
	public RectTransform gRight;
    public RectTransform gName;
    public RectTransform gNameBackground;
	public RectTransform pResume;
	public RectTransform pQuit;
	
	public RectTransform eGameOver;
	public RectTransform ePlay;
	public RectTransform eQuit;
	public RectTransform eTime;
	public RectTransform eScore;

	// Use this for initialization
	void Start () {
		
		// Each line looks the tagged object up again; if no object carries the tag, the lookup
		// returns null and Start throws before any element is laid out.
		screenWidth = GameObject.FindGameObjectWithTag("Canvas").GetComponent<RectTransform>().rect.width;
		screenHeight = GameObject.FindGameObjectWithTag("Canvas").GetComponent<RectTransform>().rect.height;
		
		iName.sizeDelta = new Vector2(0.5f * screenWidth, 0.15f * screenHeight);
		iName.anchoredPosition = new Vector2(0.0f, 0.4f * screenHeight);
		
		iLeft.sizeDelta = new Vector2(0.35f * screenWidth, 0.5f * screenHeight);
		iLeft.anchoredPosition = new Vector2(-0.25f * screenWidth, 0.05f * screenHeight);
		
		iRight.sizeDelta = new Vector2(0.35f * screenWidth, 0.5f * screenHeight);
		iRight.anchoredPosition = new Vector2(0.25f * screenWidth, 0.05f * screenHeight);
		
		iBegin.sizeDelta = new Vector2(0.8f * screenWidth, 0.25f * screenHeight);
		iBegin.anchoredPosition = new Vector2(0.0f, -0.35f * screenHeight);

        iBeginBackground.sizeDelta = new Vector2(0.8f * screenWidth, 0.25f * screenHeight);
        iBeginBackground.anchoredPosition = new Vector2(0.0f, -0.35f * screenHeight);

        iStart.sizeDelta = new Vector2(screenWidth, screenHeight);
		iStart.anchoredPosition = new Vector2(0.0f, 0.0f);
		
		gPause.sizeDelta = new Vector2(screenWidth * 0.125f,screenHeight * 0.1f);
		// gPause.rect.height here is the height just set, as long as the anchors meet at one
		// point. With a centered pivot on an 800-high canvas, the height is 80 and y = 392 - 40 =
		// 352, so the top edge sits 392 above the anchor.
		gPause.anchoredPosition = new Vector2(0.0f,(screenHeight*0.49f) - gPause.rect.height/2.0f);
		
		gTime.sizeDelta = new Vector2(screenWidth * 0.35f,screenHeight * 0.15f);
		// Offsets by half the element's own width and height so one corner sits 2% of width and 1%
		// of height from the anchor; gScore mirrors this with x negated.
		gTime.anchoredPosition = new Vector2( (0.02f * screenWidth) + (gTime.rect.width/2.0f) ,-(0.01f*screenHeight) - (gTime.rect.height/2.0f));
		
		gScore.sizeDelta = new Vector2(screenWidth * 0.35f,screenHeight * 0.15f);
		gScore.anchoredPosition = new Vector2(-(0.02f * screenWidth) - (gScore.rect.width/2.0f) ,-(0.01f*screenHeight) - (gScore.rect.height/2.0f));
		
		gSoakbox.sizeDelta = new Vector2 (screenWidth * 0.05f , screenHeight *0.65f);
		gSoakbox.anchoredPosition = new Vector2(0.06f * screenWidth, 0.0f);
		
		gSoakbar.sizeDelta = new Vector2 (screenWidth * 0.025f , screenHeight *0.6f);
		gSoakbar.anchoredPosition = new Vector2(0.06f * screenWidth, 0.0f);
		
		gSoakfill.sizeDelta = new Vector2 (screenWidth * 0.025f , screenHeight *0.6f);
		gSoakfill.anchoredPosition = new Vector2(0.06f * screenWidth, 0.0f);

        gLeft.sizeDelta = new Vector2(screenWidth * 0.5f, screenHeight);
        // gLeft moves right by a quarter width and gRight left by a quarter width; each spans half
        // the canvas.
        gLeft.anchoredPosition = new Vector2(screenWidth * 0.25f, 0.0f);

        gRight.sizeDelta = new Vector2(screenWidth * 0.5f, screenHeight);
        gRight.anchoredPosition = new Vector2(-screenWidth * 0.25f, 0.0f);

        gName.sizeDelta = new Vector2(screenWidth * 0.5f, screenHeight * 0.05f);
        gName.anchoredPosition = new Vector2(0.0f, 0.5f*gName.rect.height);

        gNameBackground.sizeDelta = new Vector2(screenWidth * 0.5f, screenHeight * 0.05f);
        gNameBackground.anchoredPosition = new Vector2(0.0f, 0.5f*gNameBackground.rect.height);

        pResume.sizeDelta = new Vector2(screenWidth * 0.5f,screenHeight*0.1f);
		// The subtracted term is the height given to eGameOver below. On a 1000x800 canvas it is
		// 800*137/756 ≈ 145, so pResume's y is 228.6 - 145 + 40 ≈ 123.6 and pQuit's y is 228.6 -
		// 145 - 60 ≈ 23.6.
		pResume.anchoredPosition = new Vector2(0.0f , screenHeight/3.5f - ((screenWidth/1.25f * 137.0f) / 756.0f) + (pResume.rect.height/2.0f));
		
		pQuit.sizeDelta = new Vector2(screenWidth * 0.5f,screenHeight*0.1f);
		pQuit.anchoredPosition = new Vector2(0.0f , screenHeight/3.5f - ((screenWidth/1.25f * 137.0f) / 756.0f) -3.0f*(pQuit.rect.height/4.0f));
		
		// Width is canvas width / 1.25 and height keeps a 137:756 ratio to it, so this element's
		// size follows canvas width only.
		eGameOver.sizeDelta = new Vector2(screenWidth/1.25f,((screenWidth/1.25f) * 137.0f) / 756.0f);
		eGameOver.anchoredPosition = new Vector2(0.0f , (screenHeight/3.5f) - (screenHeight*.15f));
		
		ePlay.sizeDelta = new Vector2(screenWidth * 0.5f,screenHeight*0.1f);
		// ePlay and eQuit reuse the pResume and pQuit formulas, shifted down by 18% of the height.
		ePlay.anchoredPosition = new Vector2(0.0f ,screenHeight/3.5f - ( (screenWidth/1.25f * 137.0f) / 756.0f) + (ePlay.rect.height/2.0f) - (screenHeight*0.18f));
		
		eQuit.sizeDelta = new Vector2(screenWidth * 0.5f,screenHeight*0.1f);
		eQuit.anchoredPosition = new Vector2(0.0f , screenHeight/3.5f - ((screenWidth/1.25f * 137.0f) / 756.0f) -3.0f*(eQuit.rect.height/4.0f) - (screenHeight*0.18f));
		
		eTime.sizeDelta = new Vector2(screenWidth * 0.35f,screenHeight * 0.15f);
		// Uses screenHeight*0.1f instead of a button's rect height, matching the 0.1 height given
		// to the buttons above; eScore repeats this y with x negated.
		eTime.anchoredPosition = new Vector2( (0.02f * screenWidth) + (eTime.rect.width/2.0f) , screenHeight/3.5f - ((screenWidth/1.25f * 137.0f) / 756.0f) -3.0f*(screenHeight*0.1f/2.0f) - (screenHeight/2.0f) - (eTime.rect.height / 2.0f) - (screenHeight*0.17f));
		
		eScore.sizeDelta = new Vector2(screenWidth * 0.35f,screenHeight * 0.15f);
		eScore.anchoredPosition = new Vector2( -(0.02f * screenWidth) - (eScore.rect.width/2.0f) , screenHeight/3.5f - ((screenWidth/1.25f * 137.0f) / 756.0f) -3.0f*(screenHeight*0.1f/2.0f) - (screenHeight/2.0f) - (eScore.rect.height / 2.0f) - (screenHeight*0.17f));
	}
}
