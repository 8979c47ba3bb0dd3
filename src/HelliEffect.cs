/*
 * On Start, collects every other component on this GameObject. Pressing Return then disables each
 * MonoBehaviour among them and logs its object name, while the Transform is only logged.
 */
using UnityEngine;
using System.Collections.Generic;
public class HelliEffect : MonoBehaviour {

	 public  List<Component> components ;
	// Use this for initialization
	void Start () 
	{
	  components = new List<Component>(); 
	 
	     Component[] allComponents = GetComponents<Component>();
 
        // and then iterate over them.
         foreach(Component c in allComponents)
       {
                 // Excluding itself keeps this script enabled so it still listens for Return.
                 if (c != this) components.Add(c);
         }
		
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	    if (Input.GetKeyDown("return")) 
		{
		    foreach( Component c in components)
	        {
			     // Transform is not a MonoBehaviour, so it is only reported.
			     if(c.GetType() == typeof(Transform))
			     {
				     Debug.Log("Transform is here");
				
			     }
				 else if(c is MonoBehaviour)
				 {
				     MonoBehaviour behaviour = (MonoBehaviour)c;
			         behaviour.enabled=false;
			         Debug.Log( behaviour.name);
			     }
		     }
		
		}
	}
}
