/*
 * On press down only, sends doupgrade to meg. A meg without that method is ignored.
 */
using UnityEngine;

public class doLeoAndSkillUpgrade : MonoBehaviour {
    public GameObject meg;

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            meg.SendMessage("doupgrade", SendMessageOptions.DontRequireReceiver);
        }
    }
	
}
