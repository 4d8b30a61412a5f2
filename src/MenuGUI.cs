/*
 * Sizes and positions every referenced element from the canvas rectangle once, in Start. Most
 * vertical positions hang off one baseline: the canvas height over 3.5, minus a title height
 * derived from the width by the ratio 137/756. This keeps the titles and stacked buttons evenly
 * spaced at any resolution. Elements with matching roles across the four groups are handled
 * together through local arrays, so they share a size and position. Every referenced field must be
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGUI : MonoBehaviour {
	private float screenWidth, screenHeight;
	public RectTransform mTitle, mInput, mDone, mPlay, mInst, mExit, mCred, mLead, mName, mNameBackground;
	public RectTransform iTitle, iText, iBack, iPlay;
	public RectTransform cTitle, cText, cBack, cPlay;
	public RectTransform lTitle, lBack, lPlay, lToggleButton;

	// Use this for initialization
	void Start () {
		RectTransform[] titles = new RectTransform[]{ mTitle, iTitle, cTitle, lTitle };
		RectTransform[] windows = new RectTransform[]{ iText, cText };
		RectTransform[] backButtons = new RectTransform[]{ mCred, iBack, cBack, lBack };
		RectTransform[] playButtons = new RectTransform[]{ mLead, iPlay, cPlay, lPlay };

		screenWidth = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<RectTransform> ().rect.width;
		screenHeight = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<RectTransform> ().rect.height;

		foreach (RectTransform title in titles) {
			// Height follows width at 137/756, so the image keeps its proportions. On a 1080x1920
			// canvas that gives 864 by about 156.6.
			title.sizeDelta = new Vector2 (screenWidth / 1.25f, screenWidth / 1.25f * 137 / 756);
			title.anchoredPosition = new Vector2(0, 0.99f * screenHeight/3.5f+screenHeight*0.035f);
		}
		mInput.sizeDelta = new Vector2 (screenWidth * 0.4f, screenHeight * 0.1f);
		// mInput spans -0.25 to 0.15 of the width and mDone spans 0.15 to 0.25, so the pair forms
		// one 0.5-wide centred row just above mPlay. On a 1080x1920 canvas the baseline is 548.57
		// - 156.57 = 392.
		mInput.anchoredPosition = new Vector2 (-screenWidth*0.1f/2, screenHeight/3.5f - screenWidth / 1.25f * 137 / 756 + screenHeight*0.1f/2);
		mDone.sizeDelta = new Vector2 (screenWidth*0.1f, screenHeight * 0.1f);
		mDone.anchoredPosition = new Vector2 (screenWidth*0.4f/2, screenHeight/3.5f - screenWidth / 1.25f * 137 / 756 + screenHeight*0.1f/2);
		mPlay.sizeDelta = new Vector2 (screenWidth*0.5f, screenHeight * 0.1f);
		// mPlay, mInst and mExit are each 0.1 tall, centred 0.05, 0.15 and 0.25 of the height
		// below the baseline, so they stack edge to edge.
		mPlay.anchoredPosition = new Vector2 (0, screenHeight/3.5f - screenWidth / 1.25f * 137 / 756 - screenHeight*0.1f/2);
		mInst.sizeDelta = new Vector2 (screenWidth*0.5f, screenHeight * 0.1f);
		mInst.anchoredPosition = new Vector2 (0, screenHeight/3.5f - screenWidth / 1.25f * 137 / 756 - (3f)*screenHeight*0.1f/2);
		mExit.sizeDelta = new Vector2 (screenWidth*0.5f, screenHeight*0.1f);
		mExit.anchoredPosition = new Vector2 (0, screenHeight/3.5f - screenWidth / 1.25f * 137 / 756 - (5f)*screenHeight*0.1f/2);

		mName.sizeDelta = new Vector2 (screenWidth * 0.5f, screenHeight * 0.06f);
		mName.anchoredPosition = new Vector2 (0, 0.5f*mName.rect.height);
		mNameBackground.sizeDelta = new Vector2 (screenWidth * 0.5f, screenHeight * 0.06f);
		mNameBackground.anchoredPosition = new Vector2 (0, 0.5f*mNameBackground.rect.height);

		lToggleButton.sizeDelta = new Vector2 (screenHeight * 0.4f, screenHeight * 0.05f);
		// Reads mName's height, so it must stay after mName is sized.
		lToggleButton.anchoredPosition = new Vector2 (0, 0.5f * mName.rect.height + screenHeight * 0.005f);

		foreach (RectTransform window in windows) {
			window.sizeDelta = new Vector2 (screenWidth * 0.75f, screenHeight*0.4f);
			window.anchoredPosition = new Vector2(0, screenHeight/3.5f - screenWidth / 1.25f * 137 / 756 - screenHeight*0.08f);
		}

		foreach (RectTransform button in backButtons) {
			button.sizeDelta = new Vector2(screenWidth*0.2f, screenHeight * 0.1f);
			// Back and play buttons mirror each other at ±0.38 of the width, 0.375 of the height
			// below the baseline.
			button.anchoredPosition = new Vector2(-0.5f*screenWidth * 0.76f, screenHeight/3.5f - screenWidth / 1.25f * 137 / 756 - (5f)*screenHeight*0.15f/2);
		}

		foreach (RectTransform button in playButtons) {
			button.sizeDelta = new Vector2(screenWidth*0.2f, screenHeight * 0.1f);
			button.anchoredPosition = new Vector2(0.5f*screenWidth * 0.76f, screenHeight/3.5f - screenWidth / 1.25f * 137 / 756 - (5f)*screenHeight*0.15f/2);
		}
	}
}
