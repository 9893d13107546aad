/*
 * openLevel shows loaderBack and starts an async scene load; Update then copies its progress into
 * ldr every frame.
 */
using UnityEngine;

public class loadingCode : MonoBehaviour {
	public GameObject loaderBack;
	public UIProgressBar ldr;
	
	
	float startCount;
	
	
	AsyncOperation async;
	bool isEn;

	
	void Update() {

		if (isEn) {
						ldr.value = async.progress;
				}
	}


	
	public void openLevel(string lvName)
	{
        Debug.Log("LV " + lvName);
		loaderBack.SetActive(true);
		async=Application.LoadLevelAsync(lvName);
		isEn=true;
	}
	
}
