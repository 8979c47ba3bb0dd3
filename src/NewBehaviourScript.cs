/*
 * Plain class holding an ArrayList that starts with the constructor's name. AddInlist appends
 * "sampleitem0" to "sampleitem4".
 */
using System.Collections;


public class NewBehaviourScript 
{
	public  ArrayList arrayList;
	public  NewBehaviourScript (string name)
	{
		     
		    arrayList = new ArrayList();
			
			arrayList.Add(name);
	}
	
	public void AddInlist()
	{
		for (int i = 0; i < 5; i++) 
		{
			arrayList.Add("sampleitem"+i);
			
		}
	
		
	}
	
}
