/*
 * Loads the scene picked by a stored number asynchronously, holding its activation back at first
 * and then releasing it from Update.
 */
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class LoadingManager : MonoBehaviour {

	AsyncOperation ao;

	void Awake(){
	}

	// Use this for initialization
	void Start () {
	
		// A missing key reads as 0, so MainScene loads by default; 1 picks BattleScene and 2 picks
		// MiniGameScene.
		int sceneNumber = ObscuredPrefs.GetInt ("SceneNumber", 0);
		if (sceneNumber == 0) {
			StartCoroutine (MainSceneLoad ());
		} else if (sceneNumber == 1) {
			StartCoroutine (BattleSceneLoad ());
		} else if (sceneNumber == 2) {
			StartCoroutine (MiniGameSceneLoad ());
		}
	}

	void Update(){
		// Each coroutine sets ao before its first yield, while still inside StartCoroutine in
		// Start, so ao is assigned before this first runs; the scene then switches as soon as
		// loading completes.
		ao.allowSceneActivation = true;

	}

	IEnumerator BattleSceneLoad(){
		ao = SceneManager.LoadSceneAsync ("BattleScene");
		ao.allowSceneActivation = false;

		yield return ao;

	}


	IEnumerator MainSceneLoad(){
		ao = SceneManager.LoadSceneAsync ("MainScene");
		ao.allowSceneActivation = false;

		yield return ao;

	}

	IEnumerator MiniGameSceneLoad(){
		ao = SceneManager.LoadSceneAsync ("MiniGameScene");
		ao.allowSceneActivation = false;

		yield return ao;

	}

}
