using UnityEngine;

public class GuangTiao : MonoBehaviour
{
    /// <summary>
    /// The object sits on Target's position every frame, with no offset.
    /// </summary>
    public Transform Target;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Target.position + new Vector3(0, 0, 0);
    }
}
