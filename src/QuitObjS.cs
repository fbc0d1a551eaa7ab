/*
 * Opens the exit dialog when Escape is pressed, growing its panel from 1% to full size with an
 * elastic iTween over 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class QuitObjS : MonoBehaviour {
	public GameObject ExitObj;
	public GameObject ExitPanel;
	public bool exit;
	public bool otwarte;
	public bool opoznieni;
	void Start(){
		exit = false;
	}
	void Update(){
		// opoznieni blocks re-triggering for 0.5 seconds while the key is held, and nothing
		// reopens the dialog while otwarte is true.
		if(Input.GetKey(KeyCode.Escape) && opoznieni == false){
			exit = true;
			StartCoroutine(Opozniacz());
		}
		if(exit == true && otwarte == false){
			exit = false;
			OdpalExit();
		}
	}
	public void OdpalExit(){
		otwarte = true;
		ExitObj.SetActive(true);
		ExitPanel.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		iTween.ScaleTo(ExitPanel, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1.5f, "islocal", true, "easetype", "easeOutElastic"));
	}
	IEnumerator Opozniacz(){
		opoznieni = true;
		yield return new WaitForSeconds(0.5f);
		opoznieni = false;
	}
}
