/*
 * Shows one slot of the current troop selection: the slot at index weizhi of
 * GlobalVar.selectTroopTep gets that troop's icon and its useYD and useYK values, or a blank
 * background when the list is shorter. checkData runs on Start and then every half second through
 * refreshValue, so the slot follows changes other scripts make to the shared list. Pressing a
 * filled slot removes its troop from the list, and later entries shift down one index.
 */
using UnityEngine;
using System;
using System.Collections;

public class SelectAnScript : MonoBehaviour {

	public CharecterEnum thischarer;
	public UISprite theico;
	public UILabel ndYD;
	public UILabel ndRK;
	public GameObject closeBtn;
	public AudioClip selectok;
	public AudioClip selecerror;
	
	public int weizhi;
	bool canselet;
	public Color unable=new Color(0.6f,1f,0.2f,1);
	public bool isable=true;	
	// Use this for initialization
	void Start () {
		checkData();
	}
	
	void OnEnable(){
		base.StartCoroutine(refreshValue());
	}
	
	/// <summary>
	/// Example: with weizhi 2 and two troops chosen, index 2 is out of range, so the slot reads
	/// None, hides closeBtn and clears both labels.
	/// </summary>
	void checkData ()
	{
		if(weizhi<GlobalVar.selectTroopTep.Count)
		{
			thischarer=GlobalVar.selectTroopTep[weizhi];
		}
		else
		{
			thischarer=CharecterEnum.None;
		}
		
		// Turned on here and turned off again only in the final else, which covers None and any
		// type without a branch.
		closeBtn.SetActive(true);
		
		if(thischarer==CharecterEnum.Swordsman)
		{
			ndYD.text=ArmyManager.Swordsman.useYD.ToString();
			ndRK.text=ArmyManager.Swordsman.useYK.ToString();
			theico.spriteName="IcoSwordsman";
		}
		else if(thischarer==CharecterEnum.Pikeman)
		{
			ndYD.text=ArmyManager.Pikeman.useYD.ToString();
			ndRK.text=ArmyManager.Pikeman.useYK.ToString();
			theico.spriteName="IcoPikeman";
		}
		else if(thischarer==CharecterEnum.Archer)
		{
			ndYD.text=ArmyManager.Archer.useYD.ToString();
			ndRK.text=ArmyManager.Archer.useYK.ToString();
			theico.spriteName="IcoArcher";
		}
		else if(thischarer==CharecterEnum.Armored_Swordsman)
		{
			ndYD.text=ArmyManager.Armored_Swordsman.useYD.ToString();
			ndRK.text=ArmyManager.Armored_Swordsman.useYK.ToString();
			theico.spriteName="IcoArmored_Swordsman";			
		}
		else if(thischarer==CharecterEnum.Warlock)
		{
			ndYD.text=ArmyManager.Warlock.useYD.ToString();
			ndRK.text=ArmyManager.Warlock.useYK.ToString();
			theico.spriteName="IcoWarlock";	
		}
		else if(thischarer==CharecterEnum.Cavalry)
		{
			ndYD.text=ArmyManager.Cavalry.useYD.ToString();
			ndRK.text=ArmyManager.Cavalry.useYK.ToString();
			theico.spriteName="IcoCavalry";
		}
		else if(thischarer==CharecterEnum.Royal_Guards)
		{
			ndYD.text=ArmyManager.Royal_Guards.useYD.ToString();
			ndRK.text=ArmyManager.Royal_Guards.useYK.ToString();
			theico.spriteName="IcoRoyal_Guards";	
		}
		else if(thischarer==CharecterEnum.Witch)
		{
			ndYD.text=ArmyManager.Witch.useYD.ToString();
			ndRK.text=ArmyManager.Witch.useYK.ToString();
			theico.spriteName="IcoWitch";
		}
		else if(thischarer==CharecterEnum.Royal_Knight)
		{
			ndYD.text=ArmyManager.Royal_Knight.useYD.ToString();
			ndRK.text=ArmyManager.Royal_Knight.useYK.ToString();
			theico.spriteName="IcoRoyal_Knight";
		}
		else
		{
			theico.spriteName="ItemBg";
			closeBtn.SetActive(false);
			ndYD.text=String.Empty;
			ndRK.text=String.Empty;
		}
	}
	
	/// <summary>
	/// Each pass starts a fresh coroutine after the wait instead of looping, and OnEnable starts
	/// one on every enable.
	/// </summary>
	IEnumerator refreshValue(){
		checkData();
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(refreshValue());
	}
	
	void OnPress(bool isDown)
	{
		if(isDown)
		{
			if(thischarer!=CharecterEnum.None)
			{
				NGUITools.PlaySound(selectok);
				// Remove drops only the first matching entry, and nothing here touches the An
				// slots.
				GlobalVar.selectTroopTep.Remove(thischarer);
			}
		}
	}
	
}
