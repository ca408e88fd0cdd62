/*
 * Drives a castle gate: shack jolts the parent object by up to 0.2 units on each axis for 0.05 s,
 * and gatebb ends the battle when the gate falls. Outside PvP the gate with isS false gives a win,
 * spawning an explosion, moving the parent far away and destroying it 10 s later, while the S gate
 * gives a loss and fades the music. In PvP the local faction sets the outcome flag and the fall is
 * reported to the peer.
 */
using UnityEngine;
using System;
using System.Collections;

public class gateScript : MonoBehaviour {
    Transform rootpost;
    public GameObject gateboom;
    private float orgx;
    private float orgy;
    private float pntx=-1;
    private float pnty=-1;
    public bool isS=false;
	// Use this for initialization
	void Start () {
        // Start saves the parent's resting x and y, so each shake snaps back to the same spot.
        rootpost = transform.parent.transform;
        orgx = rootpost.position.x;
        orgy = rootpost.position.y;
	}
    public IEnumerator shack()
    {
        // Shaking happens only while the game is active.
        if (GlobalVar.isable)
        {
            pntx = UnityEngine.Random.Range(-0.2F, 0.2F);
            pnty = UnityEngine.Random.Range(-0.2F, 0.2F);
            rootpost.position = new Vector3(orgx-pntx, orgy-pnty,rootpost.position.z);
            yield return new WaitForSeconds(0.05f);
            rootpost.position = new Vector3(orgx, orgy, rootpost.position.z);
        }
    }
    public void gatebb()
    {if (GlobalVar.NowMode != -1)
      {

        if (!isS)
        {
            GlobalVar.isable = false;
            GlobalVar.isSwin = true;
            GlobalVar.isDesGate = true;
            Instantiate(gateboom, new Vector3(transform.position.x-2,transform.position.y,transform.position.z), Quaternion.identity);
            rootpost.position = new Vector3(20000,20000,0); 
            
            StartCoroutine(GameManager.doherodeath());
            NGUITools.PlaySound(GameManager.win);
            Destroy(rootpost.gameObject, 10f);
        }
        else
        {
           
            NGUITools.PlaySound(GameManager.lose);
            // iTween.AudioTo takes the music to volume 0 and pitch 1 over 1 s.
            iTween.AudioTo(GlobalVar.bgMusic.gameObject, 0f, 1, 1.0f);
            GlobalVar.isable = false;
            GlobalVar.isSwin = false;
            StartCoroutine(GameManager.doherodeath());

        }
      }else
      {
          if(GlobalVar.myZY=="S"){
          
              NGUITools.PlaySound(GameManager.lose);
              iTween.AudioTo(GlobalVar.bgMusic.gameObject, 0f, 1, 1.0f);
              GlobalVar.isable = false;
              GlobalVar.isSwin = false;
              StartCoroutine(GameManager.doherodeath());
          }else
          {
              NGUITools.PlaySound(GameManager.lose);
              iTween.AudioTo(GlobalVar.bgMusic.gameObject, 0f, 1, 1.0f);
              GlobalVar.isable = false;
              GlobalVar.isSwin = true;
              StartCoroutine(GameManager.doherodeath());
          }
          // The peer is told of the fall in both PvP branches.
          PvP.sendMdeath("1");
         
      }

    }
}
