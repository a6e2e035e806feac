/*
 * Each frame, once its FixedJoint has no connected body, this unparents the object and disables
 * the script; if there is no joint, the script just disables itself.
 */
using UnityEngine;

public class CheckingForce : MonoBehaviour
{
    private FixedJoint joint;

    private void Start()
    {
        joint = GetComponent<FixedJoint>();
    }

    private void Update()
    {
        if (!joint)
        {
            enabled = false;
        }
        else if( joint.connectedBody == null)
        { 
            transform.parent = null;
            gameObject.GetComponent<CheckingForce>().enabled = false;
        }
    }
    
}   //End of class.
