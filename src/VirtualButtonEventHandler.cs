using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// handler for virtual buttons that sets the material of the logo
/// 
/// if you want to play the soccerball example, you can cut the script out of this object and paste it to the vbs
/// object
/// </summary>
public class VirtualButtonEventHandler : MonoBehaviour, IVirtualButtonEventHandler {

    #region UNITY_MEMBER_VARIABLES
    public Material[] m_TeapotMaterials;
	public GameObject logoEvnolor;
    #endregion // UNITY_MEMBER_VARIABLES

    #region PRIVATE_MEMBER_VARIABLES
    private List<Material> mActiveMaterials;
    #endregion // PRIVATE_MEMBER_VARIABLES
	
	#region PUBLIC_METHODS

    void Start()
    {
        // Registers with every virtual button below this object, whatever its name.
        VirtualButtonBehaviour[] vbs = GetComponentsInChildren<VirtualButtonBehaviour>();                
        for (int i = 0; i < vbs.Length; ++i)
        {
            vbs[i].RegisterEventHandler(this);
        }

        // GetComponentsInChildren includes logoEvnolor itself, so the root's renderer is enabled
        // too.
        Transform[] children = logoEvnolor.GetComponentsInChildren<Transform>();

		foreach (Transform child in children)
        {
            Debug.Log(child.gameObject.name);
            if(child.renderer != null){
                child.gameObject.renderer.enabled = true;
			}
        }

		mActiveMaterials = new List<Material>();
    }

	void setLogoMaterial(Material materiale){
		// Applies the material to every renderer in the logo hierarchy, root included.
		Transform[] children = logoEvnolor.GetComponentsInChildren<Transform>();
		
		foreach (Transform child in children)
		{
			if(child.renderer != null){
				child.renderer.material = materiale;
			}
		}
	}

    /// <summary>
    /// Called when the virtual button has just been pressed:
    /// </summary>
    public void OnButtonPressed(VirtualButtonBehaviour vb) 
    {
            Debug.Log("OnButtonPressed");

        // Names map to material indices 0 to 4, so m_TeapotMaterials needs at least five entries.
        // Unknown names change nothing.
        switch (vb.VirtualButtonName)
        {
			case "red":
				setLogoMaterial(m_TeapotMaterials[0]);
				break;
			case "blue":
				setLogoMaterial(m_TeapotMaterials[1]);
				break;
			case "yellow":
				setLogoMaterial(m_TeapotMaterials[2]);
				break;
			case "green":
				setLogoMaterial(m_TeapotMaterials[3]);
				break;
			case "pink":
				setLogoMaterial(m_TeapotMaterials[4]);
				break;
        }
    }
    
    /// <summary>
    /// Called when the virtual button has just been released:
    /// </summary>
    public void OnButtonReleased(VirtualButtonBehaviour vb) 
    {}
	#endregion // PUBLIC_METHODS
}
