// FireBallCollider: on the bonus stage's fireball (4_LZTB); tells SearchPanelController_Phone which cube the ball hit so NextFloor steers it.
using UnityEngine;

public class FireBallCollider : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {
        GlobalClass.SearchClass.str_colliderName = collision.gameObject.name;
        SearchPanelController_Phone.searchpanelcontroller.SendMessage("NextFloor");
    }
}
