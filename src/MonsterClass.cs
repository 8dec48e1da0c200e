/*
 * Switches every GameObject in Monster_Level on or off together.
 */
using UnityEngine;

public class MonsterClass : MonoBehaviour {

	public GameObject[] Monster_Level;
	
	public void ActiveSetting(bool ActiveType){
		for(int i=0; i<Monster_Level.Length; ++i){
			Monster_Level[i].SetActive(ActiveType);
		}
	}
}
