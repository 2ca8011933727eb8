/*
 * Each frame, moves the object along its own up axis at 0.3 units per second; Update calls only
 * MoveEvent. RotateEvent holds target switching with a 50-unit x and 500-unit y offset, and a turn
 * toward that target at 20 degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;
public class FishJelly : MonoBehaviour
{
    Vector3 targetPosition;

    bool isHeadingRight;

    Quaternion targetAngels;
    private void Start()
    {
        // The parent's name must parse as an integer. Even parents offset the target by +50 in x,
        // odd ones by -50, both 500 units up.
        if(int.Parse(transform.parent.name)%2==0)
        {
            targetPosition=transform.position+new Vector3(50,500,0);
            isHeadingRight=true;
        }
        else
        {
            targetPosition=transform.position+new Vector3(-50,500,0);
            isHeadingRight=false;
        }
    }
    private void Update()
    {
        MoveEvent();
    }
    private void MoveEvent()
    {
        transform.Translate(Vector3.up * 0.3f * Time.deltaTime, Space.Self);
    }
    private void RotateEvent()
    {
        if(transform.position.x<=targetPosition.x&&isHeadingRight==true)
        {
            targetPosition+=new Vector3(50,500,0);
            isHeadingRight=false;
        }
        else if(transform.position.x>=targetPosition.x&&isHeadingRight==false)
        {
            targetPosition-=new Vector3(-50,500,0);
            isHeadingRight=true;
        }
            targetAngels = Quaternion.LookRotation(targetPosition - transform.position);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetAngels, 20 * Time.deltaTime);
    }
}
