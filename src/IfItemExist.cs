using UnityEngine;

public class IfItemExist : MonoBehaviour {
	public string itemKey;

	// Use this for initialization
	void Start () {
		removeIfExist();
	}

	private void removeIfExist(){
		string val=PlayerPrefs.GetString(itemKey);
		// GetString returns an empty string for a missing key. The object is removed only when the
		// item key is saved and the object has no parent.
		if (val!=null && val!=string.Empty && !transform.parent){
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
