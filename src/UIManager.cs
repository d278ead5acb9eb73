/*
 * Updates the level HUD: it shows the previous and current level numbers, tweens the progress
 * fill, reveals the completion text with an interstitial ad, and toggles the pause box.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIManager : Singleton<UIManager> {
	
	public Image levelSliderImg;
	public Text txtCurrent;
	public Text txtNext;
	public Text txtComplete;
	public GameObject pauseBox;

	void Start () {
		txtCurrent.text = (GameManager.Instance.levelIndex-1).ToString();
		txtNext.text = GameManager.Instance.levelIndex.ToString();
	}

	public void SetLevelSliderImg(float current, float all) {
		// The fill moves to current/all over one second, so 3 of 12 gives 0.25.
		levelSliderImg.DOFillAmount(current/all, 1f);
	}

	public void ShowCompleteTxt() {
		txtComplete.gameObject.SetActive(true);
		AdmobInterface.instance.ShowInterstitialIE();
	}

	public void SetPauseBox(bool isActive) {
		pauseBox.SetActive(isActive);
	}
}
