using UnityEngine;
using UnityEngine.UI;

public class SoakBarFiller : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// A water level of 15 fills the bar. Image clamps fillAmount to the range 0 to 1.
		gameObject.GetComponent<Image>().fillAmount = PlayerMove.waterLevel/15f;
	}
}
