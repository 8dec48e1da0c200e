/*
 * Keeps 30 one-way flags in PlayerPrefs under keys SoleDate_1 to SoleDate_30, each paired with
 * soleAnim at index key number minus one. Awake turns each SoleAnim's Anim_On on when its flag is
 * still 0. Update watches for an Anim_On that has gone false and then records the flag as 1. On
 * the next launch that SoleAnim starts with Anim_On off.
 */
using UnityEngine;

public class SoleSaveDate : MonoBehaviour {

	/// <summary>
	/// Cached copies of the stored flags; new int() is 0. Each copy is compared every frame, so
	/// PlayerPrefs is touched only when a flag actually changes.
	/// </summary>
	int SoleDate_1 = new int();
	int SoleDate_2 = new int();
	int SoleDate_3 = new int();
	int SoleDate_4 = new int();
	int SoleDate_5 = new int();
	int SoleDate_6 = new int();
	int SoleDate_7 = new int();
	int SoleDate_8 = new int();
	int SoleDate_9 = new int();
	int SoleDate_10 = new int();
	int SoleDate_11 = new int();
	int SoleDate_12 = new int();
	int SoleDate_13 = new int();
	int SoleDate_14 = new int();
	int SoleDate_15 = new int();
	int SoleDate_16 = new int();
	int SoleDate_17 = new int();
	int SoleDate_18 = new int();
	int SoleDate_19 = new int();
	int SoleDate_20 = new int();
	int SoleDate_21 = new int();
	int SoleDate_22 = new int();
	int SoleDate_23 = new int();
	int SoleDate_24 = new int();
	int SoleDate_25 = new int();
	int SoleDate_26 = new int();
	int SoleDate_27 = new int();
	int SoleDate_28 = new int();
	int SoleDate_29 = new int();
	int SoleDate_30 = new int();
	/// <summary>
	/// The array is serialized, so its contents come from the inspector. Awake and Update index all
	/// 30 slots, so every element must hold a SoleAnim.
	/// </summary>
	public SoleAnim[] soleAnim = new SoleAnim[30];

	/// <summary>
	/// This runs in Awake, which Unity calls before the Start callbacks of the scene's objects.
	/// </summary>
	void Awake(){

		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run every flag reads 0 and
		// all 30 Anim_On values become true.
		SoleDate_1 = PlayerPrefs.GetInt("SoleDate_1");	
		SoleDate_2 = PlayerPrefs.GetInt("SoleDate_2");
		SoleDate_3 = PlayerPrefs.GetInt("SoleDate_3");
		SoleDate_4 = PlayerPrefs.GetInt("SoleDate_4");	
		SoleDate_5 = PlayerPrefs.GetInt("SoleDate_5");
		SoleDate_6 = PlayerPrefs.GetInt("SoleDate_6");
		SoleDate_7 = PlayerPrefs.GetInt("SoleDate_7");
		SoleDate_8 = PlayerPrefs.GetInt("SoleDate_8");	
		SoleDate_9 = PlayerPrefs.GetInt("SoleDate_9");
		SoleDate_10 = PlayerPrefs.GetInt("SoleDate_10");
		SoleDate_11 = PlayerPrefs.GetInt("SoleDate_11");
		SoleDate_12 = PlayerPrefs.GetInt("SoleDate_12");	
		SoleDate_13 = PlayerPrefs.GetInt("SoleDate_13");
		SoleDate_14 = PlayerPrefs.GetInt("SoleDate_14");
		SoleDate_15 = PlayerPrefs.GetInt("SoleDate_15");
		SoleDate_16 = PlayerPrefs.GetInt("SoleDate_16");	
		SoleDate_17 = PlayerPrefs.GetInt("SoleDate_17");
		SoleDate_18 = PlayerPrefs.GetInt("SoleDate_18");
		SoleDate_19 = PlayerPrefs.GetInt("SoleDate_19");
		SoleDate_20 = PlayerPrefs.GetInt("SoleDate_20");	
		SoleDate_21 = PlayerPrefs.GetInt("SoleDate_21");
		SoleDate_22 = PlayerPrefs.GetInt("SoleDate_22");
		SoleDate_23 = PlayerPrefs.GetInt("SoleDate_23");
		SoleDate_24 = PlayerPrefs.GetInt("SoleDate_24");	
		SoleDate_25 = PlayerPrefs.GetInt("SoleDate_25");
		SoleDate_26 = PlayerPrefs.GetInt("SoleDate_26");
		SoleDate_27 = PlayerPrefs.GetInt("SoleDate_27");
		SoleDate_28 = PlayerPrefs.GetInt("SoleDate_28");	
		SoleDate_29 = PlayerPrefs.GetInt("SoleDate_29");
		SoleDate_30 = PlayerPrefs.GetInt("SoleDate_30");

		// Only 0 means not yet done. Any other stored value, such as 1 or 7, turns the animation
		// off.
		if(SoleDate_1 == 0){
			soleAnim[0].Anim_On = true;
		}
		else{
			soleAnim[0].Anim_On = false;
		}
		// The same test repeats for each pair below: key SoleDate_n always drives soleAnim[n - 1],
		// for example SoleDate_2 and index 1.
		if(SoleDate_2 == 0){
			soleAnim[1].Anim_On = true;
		}
		else{
			soleAnim[1].Anim_On = false;
		}
		if(SoleDate_3 == 0){
			soleAnim[2].Anim_On = true;
		}
		else{
			soleAnim[2].Anim_On = false;
		}
		if(SoleDate_4 == 0){
			soleAnim[3].Anim_On = true;
		}
		else{
			soleAnim[3].Anim_On = false;
		}
		if(SoleDate_5 == 0){
			soleAnim[4].Anim_On = true;
		}
		else{
			soleAnim[4].Anim_On = false;
		}
		if(SoleDate_6 == 0){
			soleAnim[5].Anim_On = true;
		}
		else{
			soleAnim[5].Anim_On = false;
		}
		if(SoleDate_7 == 0){
			soleAnim[6].Anim_On = true;
		}
		else{
			soleAnim[6].Anim_On = false;
		}
		if(SoleDate_8 == 0){
			soleAnim[7].Anim_On = true;
		}
		else{
			soleAnim[7].Anim_On = false;
		}
		if(SoleDate_9 == 0){
			soleAnim[8].Anim_On = true;
		}
		else{
			soleAnim[8].Anim_On = false;
		}
		if(SoleDate_10 == 0){
			soleAnim[9].Anim_On = true;
		}
		else{
			soleAnim[9].Anim_On = false;
		}
		if(SoleDate_11 == 0){
			soleAnim[10].Anim_On = true;
		}
		else{
			soleAnim[10].Anim_On = false;
		}
		if(SoleDate_12 == 0){
			soleAnim[11].Anim_On = true;
		}
		else{
			soleAnim[11].Anim_On = false;
		}
		if(SoleDate_13 == 0){
			soleAnim[12].Anim_On = true;
		}
		else{
			soleAnim[12].Anim_On = false;
		}
		if(SoleDate_14 == 0){
			soleAnim[13].Anim_On = true;
		}
		else{
			soleAnim[13].Anim_On = false;
		}
		if(SoleDate_15 == 0){
			soleAnim[14].Anim_On = true;
		}
		else{
			soleAnim[14].Anim_On = false;
		}
		if(SoleDate_16 == 0){
			soleAnim[15].Anim_On = true;
		}
		else{
			soleAnim[15].Anim_On = false;
		}
		if(SoleDate_17 == 0){
			soleAnim[16].Anim_On = true;
		}
		else{
			soleAnim[16].Anim_On = false;
		}
		if(SoleDate_18 == 0){
			soleAnim[17].Anim_On = true;
		}
		else{
			soleAnim[17].Anim_On = false;
		}
		if(SoleDate_19 == 0){
			soleAnim[18].Anim_On = true;
		}
		else{
			soleAnim[18].Anim_On = false;
		}
		if(SoleDate_20 == 0){
			soleAnim[19].Anim_On = true;
		}
		else{
			soleAnim[19].Anim_On = false;
		}
		if(SoleDate_21 == 0){
			soleAnim[20].Anim_On = true;
		}
		else{
			soleAnim[20].Anim_On = false;
		}
		if(SoleDate_22 == 0){
			soleAnim[21].Anim_On = true;
		}
		else{
			soleAnim[21].Anim_On = false;
		}
		if(SoleDate_23 == 0){
			soleAnim[22].Anim_On = true;
		}
		else{
			soleAnim[22].Anim_On = false;
		}
		if(SoleDate_24 == 0){
			soleAnim[23].Anim_On = true;
		}
		else{
			soleAnim[23].Anim_On = false;
		}
		if(SoleDate_25 == 0){
			soleAnim[24].Anim_On = true;
		}
		else{
			soleAnim[24].Anim_On = false;
		}
		if(SoleDate_26 == 0){
			soleAnim[25].Anim_On = true;
		}
		else{
			soleAnim[25].Anim_On = false;
		}
		if(SoleDate_27 == 0){
			soleAnim[26].Anim_On = true;
		}
		else{
			soleAnim[26].Anim_On = false;
		}
		if(SoleDate_28 == 0){
			soleAnim[27].Anim_On = true;
		}
		else{
			soleAnim[27].Anim_On = false;
		}
		if(SoleDate_29 == 0){
			soleAnim[28].Anim_On = true;
		}
		else{
			soleAnim[28].Anim_On = false;
		}
		// The last pair is key SoleDate_30 with index 29, the final slot of the 30-element array.
		if(SoleDate_30 == 0){
			soleAnim[29].Anim_On = true;
		}
		else{
			soleAnim[29].Anim_On = false;
		}

	}

	/// <summary>
	/// Each frame this scans all 30 pairs. A write happens only for a flag that is still 0 whose
	/// Anim_On has since become false.
	/// </summary>
	void Update(){
		
		// Example: soleAnim[0].Anim_On goes false during play while SoleDate_1 is 0. Then 1 is
		// stored here, and the next Awake reads 1 and starts index 0 with Anim_On false.
		if(SoleDate_1 == 0 && soleAnim[0].Anim_On == false){
			// No PlayerPrefs.Save call is made here. The value reaches disk whenever Unity writes
			// its prefs, such as on a normal quit.
			PlayerPrefs.SetInt("SoleDate_1",1);
			// Reloading the cached flag makes it 1, so this block cannot run again this session,
			// even if Anim_On goes true and then false again.
			SoleDate_1 = PlayerPrefs.GetInt("SoleDate_1");
		}
		if(SoleDate_2 == 0 && soleAnim[1].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_2",1);
			SoleDate_2 = PlayerPrefs.GetInt("SoleDate_2");
		}
		if(SoleDate_3 == 0 && soleAnim[2].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_3",1);
			SoleDate_3 = PlayerPrefs.GetInt("SoleDate_3");
		}
		if(SoleDate_4 == 0 && soleAnim[3].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_4",1);
			SoleDate_4 = PlayerPrefs.GetInt("SoleDate_4");
		}
		if(SoleDate_5 == 0 && soleAnim[4].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_5",1);
			// The default argument only matters when the key is absent. The key was just set, so
			// this reads 1 like the other pairs.
			SoleDate_5 = PlayerPrefs.GetInt("SoleDate_5",1);
		}
		if(SoleDate_6 == 0 && soleAnim[5].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_6",1);
			SoleDate_6 = PlayerPrefs.GetInt("SoleDate_6");
		}
		if(SoleDate_7 == 0 && soleAnim[6].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_7",1);
			SoleDate_7 = PlayerPrefs.GetInt("SoleDate_7");
		}
		if(SoleDate_8 == 0 && soleAnim[7].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_8",1);
			SoleDate_8 = PlayerPrefs.GetInt("SoleDate_8");
		}
		if(SoleDate_9 == 0 && soleAnim[8].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_9",1);
			SoleDate_9 = PlayerPrefs.GetInt("SoleDate_9");
		}
		if(SoleDate_10 == 0 && soleAnim[9].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_10",1);
			SoleDate_10 = PlayerPrefs.GetInt("SoleDate_10");
		}
		if(SoleDate_11 == 0 && soleAnim[10].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_11",1);
			SoleDate_11 = PlayerPrefs.GetInt("SoleDate_11");
		}
		if(SoleDate_12 == 0 && soleAnim[11].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_12",1);
			SoleDate_12 = PlayerPrefs.GetInt("SoleDate_12");
		}
		if(SoleDate_13 == 0 && soleAnim[12].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_13",1);
			SoleDate_13 = PlayerPrefs.GetInt("SoleDate_13");
		}
		if(SoleDate_14 == 0 && soleAnim[13].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_14",1);
			SoleDate_14 = PlayerPrefs.GetInt("SoleDate_14");
		}	
		if(SoleDate_15 == 0 && soleAnim[14].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_15",1);
			SoleDate_15 = PlayerPrefs.GetInt("SoleDate_15");
		}
		if(SoleDate_16 == 0 && soleAnim[15].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_16",1);
			SoleDate_16 = PlayerPrefs.GetInt("SoleDate_16");
		}
		if(SoleDate_17 == 0 && soleAnim[16].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_17",1);
			SoleDate_17 = PlayerPrefs.GetInt("SoleDate_17");
		}	
		if(SoleDate_18 == 0 && soleAnim[17].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_18",1);
			SoleDate_18 = PlayerPrefs.GetInt("SoleDate_18");
		}
		if(SoleDate_19 == 0 && soleAnim[18].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_19",1);
			SoleDate_19 = PlayerPrefs.GetInt("SoleDate_19");
		}
		if(SoleDate_20 == 0 && soleAnim[19].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_20",1);
			SoleDate_20 = PlayerPrefs.GetInt("SoleDate_20");
		}
		if(SoleDate_21 == 0 && soleAnim[20].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_21",1);
			SoleDate_21 = PlayerPrefs.GetInt("SoleDate_21");
		}
		if(SoleDate_22 == 0 && soleAnim[21].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_22",1);
			SoleDate_22 = PlayerPrefs.GetInt("SoleDate_22");
		}
		if(SoleDate_23 == 0 && soleAnim[22].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_23",1);
			SoleDate_23 = PlayerPrefs.GetInt("SoleDate_23");
		}	
		if(SoleDate_24 == 0 && soleAnim[23].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_24",1);
			SoleDate_24 = PlayerPrefs.GetInt("SoleDate_24");
		}
		if(SoleDate_25 == 0 && soleAnim[24].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_25",1);
			SoleDate_25 = PlayerPrefs.GetInt("SoleDate_25");
		}
		if(SoleDate_26 == 0 && soleAnim[25].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_26",1);
			SoleDate_26 = PlayerPrefs.GetInt("SoleDate_26");
		}
		if(SoleDate_27 == 0 && soleAnim[26].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_27",1);
			SoleDate_27 = PlayerPrefs.GetInt("SoleDate_27");
		}
		if(SoleDate_28 == 0 && soleAnim[27].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_28",1);
			SoleDate_28 = PlayerPrefs.GetInt("SoleDate_28");
		}
		if(SoleDate_29 == 0 && soleAnim[28].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_29",1);
			SoleDate_29 = PlayerPrefs.GetInt("SoleDate_29");
		}
		// Flags only move from 0 to 1. Nothing here writes 0 back, so an animation returns only if
		// the key is deleted.
		if(SoleDate_30 == 0 && soleAnim[29].Anim_On == false){
			PlayerPrefs.SetInt("SoleDate_30",1);
			SoleDate_30 = PlayerPrefs.GetInt("SoleDate_30");
		}

	}
	
}
