/*
 * Spawns a 12-unit ray through its own object and calls DoitmFlurry on every character hit on the
 * chosen layer. When the hit count beats the stored record GlobalVar.JT_HJCount, it saves the new
 * record and, after a short random delay, calls GlobalVar.doJT. Outside mode -1 it always scans
 * layer 9 rightward; in mode -1, isS picks the side and doJT needs a matching myZY. It destroys
 * itself after 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class FurryScript : MonoBehaviour {
    
    private Vector3 raytas;//射线
    private CharecterBaseScript targt;//要识别的类
    public bool isS;
    /// <summary>
    /// Layer 9 by default; the non-isS branch overwrites it with layer 8.
    /// </summary>
    private int layerMask = 1 << 9; //石头们专用的

    /// <summary>
    /// Start is a coroutine so it can wait before doJT and before Destroy.
    /// </summary>
    IEnumerator Start()
    {

        if (GlobalVar.NowMode !=-1) {
            raytas = transform.right;
            // Origin is 6 units left on x, length 12 along transform.right; unrotated, that spans
            // x-6 to x+6.
            var teo = new Vector3(transform.position.x - 6, transform.position.y, transform.position.z);
            RaycastHit[] hits = Physics.RaycastAll(teo, raytas, 12, layerMask);
            foreach (RaycastHit jj in hits) {
                targt = jj.collider.gameObject.GetComponent("CharecterBaseScript") as CharecterBaseScript;
                targt.DoitmFlurry();  //扑倒~~
            }
            // Only a new record counts: record 2 and 3 hits sets 3 and calls doJT.
            if (hits.Length>GlobalVar.JT_HJCount) {
                GlobalVar.JT_HJCount = hits.Length;
                yield return new WaitForSeconds(Random.Range(0.1f, 0.5f));
                GlobalVar.doJT();
            }

        }
        else {
            if (isS) {
                raytas = transform.right;
                var teo = new Vector3(transform.position.x - 6, transform.position.y, transform.position.z);
                RaycastHit[] hits = Physics.RaycastAll(teo, raytas, 12, layerMask);
                foreach (RaycastHit jj in hits) {
                    targt = jj.collider.gameObject.GetComponent("CharecterBaseScript") as CharecterBaseScript;
                    targt.DoitmFlurry();  //扑倒~~
                }
                if (GlobalVar.myZY == "S" && hits.Length > GlobalVar.JT_HJCount) {
                    GlobalVar.JT_HJCount = hits.Length;
                    yield return new WaitForSeconds(Random.Range(0.1f, 0.5f));
                    GlobalVar.doJT();
                }
             
            }
            else {
                // Mirror of the isS branch: layer 8, cast toward -right from 6 units right.
                layerMask = 1 << 8;
                raytas = transform.right * -1f;
                var teo = new Vector3(transform.position.x + 6, transform.position.y, transform.position.z);
                RaycastHit[] hits = Physics.RaycastAll(teo, raytas, 12, layerMask);
                foreach (RaycastHit jj in hits) {
                    targt = jj.collider.gameObject.GetComponent("CharecterBaseScript") as CharecterBaseScript;
                    targt.DoitmFlurry();  //扑倒~~
                }
                if (GlobalVar.myZY == "E" && hits.Length > GlobalVar.JT_HJCount) {
                    GlobalVar.JT_HJCount = hits.Length;
                    yield return new WaitForSeconds(Random.Range(0.1f, 0.5f));
                    GlobalVar.doJT();
                }
            }
        }
        yield return new WaitForSeconds(2f);     
        Destroy(this.gameObject);
    }

}
