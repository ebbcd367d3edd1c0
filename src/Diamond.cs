/*
 * Collects a diamond when an object named Player enters its trigger. It hides the diamond, adds
 * one diamond's worth to the saved total and raises a sound event. It then sends a lane code (x >
 * 0 gives 0, x < 0 gives 1, else 2) that CarManager turns into floating text.
 */
using UnityEngine;

public class Diamond : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if ("Player".Equals(other.name))
        {
            renderer.enabled = false;
            GameData.saveDiamonds(GameData.diamonds + GameData.oneDiamondsCount);
            Messenger.Broadcast("PlayGetDiamondsMusic");
            int lcr ;
            if(transform.position.x > 0f)
            {
                lcr = 0;
            }
            else if(transform.position.x < 0f)
            {
                lcr = 1;
            }
            else
            {
                lcr = 2;
            }
            Messenger<int>.Broadcast("showGetDiamonds", lcr);
            
        }
    }
}
