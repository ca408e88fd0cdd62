/*
 * Acts as one roster button for the troop type in thischarer. On enable it fills the labels with
 * that type's useYD, useYK, attack and live values from ArmyManager and sets its icon. The button
 * hides itself when the type has no branch or its GlobalVar level is 0. Pressing it adds the type
 * to the shared GlobalVar.selectTroopTep list, at most five entries and no duplicates.
 * checkCanSelect runs every half second and passes to the button colour whether the type is still
 * free, so removals made elsewhere show up.
 */
using UnityEngine;
using System;
using System.Collections;

public class SelectunitsScript : MonoBehaviour {

	public CharecterEnum thischarer;
	public UISprite theico;
	public UIButtonColor UIButtonColorObj;
	public UIButtonScale UIButtonScaleObj;
	public UILabel ndYD;
	public UILabel ndRK,Avalue,Hvalue;
	public UISprite Aico;
	public AudioClip selectok;
	public AudioClip selecerror;
	
	bool canselet;
	/// <summary>
	/// The level of this type, read from GlobalVar in OnEnable; only its zero test is used.
	/// </summary>
	int lv;
	public Color unable=new Color(0.6f,1f,0.2f,1);
	public bool isable=true;
	void OnEnable(){
		// Started before the type checks; if the object is deactivated below, Unity stops this
		// coroutine with it.
		base.StartCoroutine(refreshValue());
		checkCanSelect();
		if(thischarer==CharecterEnum.Swordsman)
		{
			ndYD.text=ArmyManager.Swordsman.useYD.ToString();
			ndRK.text=ArmyManager.Swordsman.useYK.ToString();
				Avalue.text=ArmyManager.Swordsman.attackValue.ToString();
			 Hvalue.text=ArmyManager.Swordsman.liveValue.ToString();
			theico.spriteName="IcoSwordsman";
			lv=GlobalVar.Arm_Swordsman;
		}
		else if(thischarer==CharecterEnum.Pikeman)
		{
			ndYD.text=ArmyManager.Pikeman.useYD.ToString();
			ndRK.text=ArmyManager.Pikeman.useYK.ToString();
				Avalue.text=ArmyManager.Pikeman.attackValue.ToString();
			 Hvalue.text=ArmyManager.Pikeman.liveValue.ToString();
			theico.spriteName="IcoPikeman";
			lv=GlobalVar.Arm_Pikeman;
		}
		else if(thischarer==CharecterEnum.Archer)
		{
			ndYD.text=ArmyManager.Archer.useYD.ToString();
			ndRK.text=ArmyManager.Archer.useYK.ToString();
				Avalue.text=ArmyManager.Archer.attackValue.ToString();
			 Hvalue.text=ArmyManager.Archer.liveValue.ToString();
			theico.spriteName="IcoArcher";
			lv=GlobalVar.Arm_Archer;
		}
		else if(thischarer==CharecterEnum.Armored_Swordsman)
		{
			ndYD.text=ArmyManager.Armored_Swordsman.useYD.ToString();
			ndRK.text=ArmyManager.Armored_Swordsman.useYK.ToString();
				Avalue.text=ArmyManager.Armored_Swordsman.attackValue.ToString();
			 Hvalue.text=ArmyManager.Armored_Swordsman.liveValue.ToString();
			theico.spriteName="IcoArmored_Swordsman";
			lv=GlobalVar.Arm_Armored_Swordsman;
		}
		else if(thischarer==CharecterEnum.Warlock)
		{
			ndYD.text=ArmyManager.Warlock.useYD.ToString();
			ndRK.text=ArmyManager.Warlock.useYK.ToString();
				Avalue.text=ArmyManager.Warlock.attackValue.ToString();
			 Hvalue.text=ArmyManager.Warlock.liveValue.ToString();
			theico.spriteName="IcoWarlock";
			// Only the Warlock branch sets Aico, so other types keep whatever sprite Aico already
			// had.
			Aico.spriteName="Hicoadd";
			lv=GlobalVar.Arm_Warlock;
		}
		else if(thischarer==CharecterEnum.Cavalry)
		{
			ndYD.text=ArmyManager.Cavalry.useYD.ToString();
			ndRK.text=ArmyManager.Cavalry.useYK.ToString();
				Avalue.text=ArmyManager.Cavalry.attackValue.ToString();
			 Hvalue.text=ArmyManager.Cavalry.liveValue.ToString();
			theico.spriteName="IcoCavalry";
			lv=GlobalVar.Arm_Cavalry;
		}
		else if(thischarer==CharecterEnum.Royal_Guards)
		{
			ndYD.text=ArmyManager.Royal_Guards.useYD.ToString();
			ndRK.text=ArmyManager.Royal_Guards.useYK.ToString();
				Avalue.text=ArmyManager.Royal_Guards.attackValue.ToString();
			 Hvalue.text=ArmyManager.Royal_Guards.liveValue.ToString();
			theico.spriteName="IcoRoyal_Guards";
			lv=GlobalVar.Arm_Royal_Guards;
		}
		else if(thischarer==CharecterEnum.Witch)
		{
			ndYD.text=ArmyManager.Witch.useYD.ToString();
			ndRK.text=ArmyManager.Witch.useYK.ToString();
				Avalue.text=ArmyManager.Witch.attackValue.ToString();
			 Hvalue.text=ArmyManager.Witch.liveValue.ToString();
			theico.spriteName="IcoWitch";
			lv=GlobalVar.Arm_Witch;
		}
		else if(thischarer==CharecterEnum.Royal_Knight)
		{
			ndYD.text=ArmyManager.Royal_Knight.useYD.ToString();
			ndRK.text=ArmyManager.Royal_Knight.useYK.ToString();
				Avalue.text=ArmyManager.Royal_Knight.attackValue.ToString();
			 Hvalue.text=ArmyManager.Royal_Knight.liveValue.ToString();
			theico.spriteName="IcoRoyal_Knight";
			lv=GlobalVar.Arm_Royal_Knight;
		}
		else
		{
			this.gameObject.SetActive(false);
		}
		// A known type whose level is 0 is hidden in the same way as an unknown one.
		if(lv==0)
			this.gameObject.SetActive(false);
	}
	
	IEnumerator refreshValue(){
		checkCanSelect();
		yield return new WaitForSeconds(0.5f);
		base.StartCoroutine(refreshValue());
	}
	
	void checkcolor(bool f)
	{
		UIButtonColorObj.turnable(f);
	}
	
	/// <summary>
	/// The whole list is scanned rather than stopping at a match; canselet ends false if thischarer
	/// appears anywhere in it.
	/// </summary>
	bool checkCanSelect(){

		canselet=true;
		foreach(CharecterEnum c in GlobalVar.selectTroopTep)
		{
			if(c==thischarer)
			{
				canselet=false;
			}
		}
		
		checkcolor(canselet);
		
		return canselet;
	}
	
	void OnPress(bool isDown)
	{
		if(isDown)
		{
			if(checkCanSelect())
			{
				if(canselet)
				{
					// Example: with five troops chosen, pressing a free type only plays
					// selecerror; with four chosen, it is added as the fifth. A type already in
					// the list makes no sound at all.
					if(GlobalVar.selectTroopTep.Count<5)
					{
					NGUITools.PlaySound(selectok);
					GlobalVar.selectTroopTep.Add(thischarer);
					canselet=false;
					// Rerun so the colour changes at once instead of on the next half-second
					// refresh.
					checkCanSelect();
					}
					else
					{
						NGUITools.PlaySound(selecerror);	
					}
				}
			}
		}
	}
	
}
