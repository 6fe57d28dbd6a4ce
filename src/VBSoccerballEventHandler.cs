using UnityEngine;

/// <summary>
/// handler for virtual buttons on soccerball that applies physical force to it
/// </summary>
public class VBSoccerballEventHandler : MonoBehaviour, IVirtualButtonEventHandler 
{
	#region PRIVATE_MEMBER_VARIABLES

    private GameObject mSoccerball = null;
    private bool mIsRolling = false;
    private float mTimeRolling = 0.0f;
    /// <summary>
    /// Base impulse, scaled by localScale.x in Start; a scale of 2 gives 0.8.
    /// </summary>
    private float mForce = 0.4f;

    #endregion // PRIVATE_MEMBER_VARIABLES
	
	#region PUBLIC_METHODS

    /// <summary>
    /// Called when the virtual button has just been pressed:
    /// </summary>
    public void OnButtonPressed(VirtualButtonBehaviour vb)
    {
        Debug.Log("OnButtonPressed");
        KickSoccerball();
    }

    /// <summary>
    /// Called when the virtual button has just been released:
    /// </summary>
    public void OnButtonReleased(VirtualButtonBehaviour vb)
    {
        Debug.Log("OnButtonReleased");
    }

	#endregion // PUBLIC_METHODS

    #region PRIVATE_METHODS

    void Start()
    {
        // A child named "soccerball" must exist, or .gameObject is read on null.
        mSoccerball = transform.FindChild("soccerball").gameObject;

        VirtualButtonBehaviour vbs = GetComponentInChildren<VirtualButtonBehaviour>();

        // register event handler at virtual button:
        if(vbs)
        {
            vbs.RegisterEventHandler(this);
        }

        // scale force by object scale:
        mForce *= transform.localScale.x;
    }

    void Update()
    {
        mTimeRolling += Time.deltaTime;

        // Waits at least 1 second after a kick before checking speed, so the kick itself is not
        // cut short.
        if(mIsRolling && mTimeRolling > 1.0f)
        {
            // stop soccerball on very small velocity to avoid infinite rolling
            if(mSoccerball.rigidbody.velocity.magnitude < 5.0f)
            {
                mSoccerball.rigidbody.Sleep();
                mIsRolling = false;
            }
        }
    }

    /// <summary>
    /// kick soccerball in random direction
    /// </summary>
    private void KickSoccerball()
    {
        // The rectangle spans the target's extents around the origin on the x/z plane.
        Bounds targetBounds = collider.bounds;

        // create rect with target dimensions:
        Rect r = new Rect(-targetBounds.extents.x,
                          -targetBounds.extents.z,
                           targetBounds.size.x,
                           targetBounds.size.z);

        Vector2 dir = new Vector2();

        // kick ball in random direction,
        // but make sure it does not go outside of the target:
        for(int i = 0; i < 20; ++i)
        {
            dir = Random.insideUnitCircle.normalized;

            Vector3 pos = mSoccerball.transform.localPosition * transform.localScale.x;

            // Predicted point is the current position plus 1.5 times the impulse along dir.
            Vector2 posInPlane = new Vector2(pos.x, pos.z) + dir * mForce * 1.5f;

            if(r.Contains(posInPlane))
            {
                break;
            }
        }

        // apply force in plane:
        Vector3 forceDir = new Vector3(dir.x, 0, dir.y).normalized;
        // This axis lies at right angles to both up and the push, so the spin matches the rolling
        // direction.
        Vector3 rotationAxis = Vector3.Cross(Vector3.up, forceDir).normalized;

        // apply linear and angular impulse:
        mSoccerball.rigidbody.AddForce(forceDir * mForce, ForceMode.VelocityChange);
        // VelocityChange ignores the ball's mass for both impulses.
        mSoccerball.rigidbody.AddTorque(rotationAxis * mForce, ForceMode.VelocityChange);

        mIsRolling = true;
        // Restarts the 1-second grace period used by Update.
        mTimeRolling = 0.0f;
    }

    #endregion PRIVATE_METHODS
}
