/*
 * Holds the scene's signal light objects and exposes one shared Player through Instance, which
 * returns the first Player to run Awake or else searches the scene for one.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    private static Player m_instance = null;
    public static Player Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = GameObject.FindObjectOfType<Player>();
            }
            return m_instance;
        }
    }
    
    void Awake () {
	    // Later Players leave the stored instance as it is.
	    if ( m_instance == null )
        {
            m_instance = this;
            Debug.Log("Player Created");
        }
        
    }
   

    public GameObject[] playerSignalLights;


    void Start () {
        
	}
	

	
	// Update is called once per frame
	void Update () {
	
	}
}
