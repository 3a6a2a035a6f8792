using UnityEngine;

public class Monster : MonoBehaviour {

	public GameObject enemy;
	
	void OnEnable(){
		// Subscribe to the event
		EasyTouch.On_TouchStart += On_TouchStart;
	}
	
	void On_TouchStart(Gesture gesture){
		 
		 // Any touched object is destroyed and replaced by one new monster.
		 if(gesture.pickObject!=null){
			// destroy this obj (button ui...)
			Destroy(gesture.pickObject);
			 
			// create a new monster
			CreateMonster();
		 }
	} 
	
	void CreateMonster(){
		if (enemy!=null){
			
			// Random x along the top screen edge, at twice the near clip distance in front of the
			// camera.
			Instantiate(enemy, 
				Camera.main.ScreenToWorldPoint(
				new Vector3(Random.Range(0, Screen.width), 
				Screen.height,  
				Camera.main.nearClipPlane * 2f)),
			Quaternion.identity);

		}
	}
}
