/*
 * Runs a two-speaker dialogue and disables the player's joystick and controls while it plays. It
 * starts when a Player-tagged collider enters the trigger (unless startManually is set) or when
 * iniciarDialogo is called. OnGUI then draws the window and portraits, assignMessage picks each
 * line from secuencia, and writeMessage reveals the line letter by letter. Touches read in Update
 * either finish the reveal or ask for the next line. When the sequence runs out, reset gives the
 * controls back.
 */
using UnityEngine;

public class DialogoDetection : MonoBehaviour {

	private Joystick joy;

	public string nombre1;
	public string nombre2;
	private string selectedNombre;
	public int[] secuencia;//1 primer personaje, 2 segundo personaje;

	public string[] dialogo1;
	public string[] dialogo2;
	public Texture2D dialogTexture;
	public Texture2D personaje1Texture;
	public Texture2D personaje2Texture;

	private bool startDialogo;
	/// <summary>
	/// current walks secuencia, while countDialogo1 and countDialogo2 index each speaker's own
	/// lines, so dialogo1 needs one entry for every 1 in secuencia.
	/// </summary>
	private int current=0;
	private int countDialogo1=0;
	private int countDialogo2=0;
	private string currentMessage;
	private bool messageWrited;
	private float timeWrite;
	private int messagePosition;
	private bool nextDialog=true;

	public bool startManually=false;

	public bool removeOnFirstView=false;

	void OnGUI(){
		GUI.skin.window.normal.background = dialogTexture;
		GUI.skin.window.active.background = dialogTexture;
		GUI.skin.window.focused.background = dialogTexture;
		GUI.skin.window.hover.background = dialogTexture;
		doDialog();		
		drawPjs();
	}

	private void drawPjs(){
		if (startDialogo){
			// Portraits take 30% of the screen in the bottom corners, and the second one is drawn
			// only if set.
			GUI.DrawTexture(new Rect(0,Screen.height-(Screen.height*0.3f),Screen.width*0.3f,Screen.height*0.3f),personaje1Texture);
			if (personaje2Texture){
				GUI.DrawTexture(new Rect(Screen.width-(Screen.width*0.3f),Screen.height-(Screen.height*0.3f),Screen.width*0.3f,Screen.height*0.3f),personaje2Texture);
			}
		}
	}

	private void drawWindow(int windowID){
		GUI.UnfocusWindow();
		float totalW = Screen.width*0.6f;
		float totalH = Screen.height*0.6f;
		writeMessage(totalW,totalH);
	}

	private void writeMessage(float totalW,float totalH){
		
		if (messageWrited){
			GUI.Label(new Rect(totalW*0.1f,totalH*0.2f,totalW*0.8f,totalH),"<size=30><color=Blue>"+selectedNombre+" says: </color></size><size=30> "+currentMessage+"</size>");		
			GUI.Label(new Rect((totalW*0.5f)-(totalW*0.3f/2f),totalH*0.9f,totalW*0.3f,totalH*0.15f),"<size=15><color=White> tap the screen to continue  </color></size>");		
		}else{ 			
			GUI.Label(new Rect(totalW*0.1f,totalH*0.2f,totalW*0.8f,totalH),"<size=30><color=Blue>"+selectedNombre+" says: </color></size><size=30> "+currentMessage.Substring(0,messagePosition)+"</size>");		
			// One more character appears every 0.1 seconds. messagePosition starts at 1, so a
			// 20-character line takes about 2 seconds.
			if (Time.time-timeWrite>=0.1f){
				timeWrite = Time.time;
				messagePosition++;	
			}if (messagePosition>=currentMessage.Length){
				messageWrited = true;
			}
		}
	}

	void Start(){
			joy = GameObject.FindGameObjectWithTag("joystick").GetComponent<Joystick>();
	}

	void Update () {
		checkInput();
	}

	private void checkInput(){
		if (startDialogo &&  current<=secuencia.Length && !nextDialog){			
			bool inp=touchScreen();			
			if (inp){
				// A first tap during the reveal shows the whole line, and a tap after that asks
				// for the next line.
				if (messageWrited){
					nextDialog = inp;
				}
				messageWrited = true;
			}else{
				nextDialog = inp;
			}
		}
	}

	private bool touchScreen(){		
		for (int i=0;i<Input.touchCount;i++){
			if (Input.GetTouch(i).phase==TouchPhase.Ended){
				return true;
			}
		}
		return false;
	}

	private void doDialog(){
		if (startDialogo){
			// After the last line is assigned, current equals secuencia.Length, so that line stays
			// on screen. The next tap pushes current past the length, and the following OnGUI
			// resets. For secuencia {1,2}, lines show at current 0 and 1, and the third tap sets
			// it to 3.
			if (current<=secuencia.Length){
				GUI.Window(0,new Rect(Screen.width*0.2f,Screen.height*0.1f,Screen.width*0.6f,Screen.height*0.6f),drawWindow,"");
		 		assignMessage();
			}else{
				reset();
			}
		}		
	}
	private void assignMessage(){
		// OnGUI can run more than once per frame, so nextDialog limits each request to a single
		// advance.
		if (nextDialog){
			nextDialog = false;
			if (current<secuencia.Length && secuencia[current]==1){
					messageWrited = false;
					messagePosition = 1;
					selectedNombre = nombre1;
					// Entries go through I8Get.getMsg, so a numeric entry is used as a table index
					// and any other text is shown as written.
					currentMessage = I8Get.getMsg(dialogo1[countDialogo1++]);
			}
			if (current<secuencia.Length && secuencia[current]==2){
					messageWrited = false;
					messagePosition = 1;
					selectedNombre=nombre2;
					currentMessage = I8Get.getMsg(dialogo2[countDialogo2++]);
			}
			current++;
		}
	}

	private void reset(){
			startDialogo = false;
			nextDialog = true;
			current = 0;			
			countDialogo1 = 0;
			countDialogo2 = 0;
			// This needs a joystick-tagged Joystick and a Player-tagged Throwing, the same objects
			// iniciarDialogo changes.
			joy.setEnabled(true);		
			Throwing 	t = GameObject.FindGameObjectWithTag("Player").GetComponent<Throwing>();
			t.setShowControls(true);
			if (removeOnFirstView){
				Destroy(gameObject);
			}
	}

	public void iniciarDialogo(){
		startDialogo = true;	
		joy.setEnabled(false);		
		Throwing 	t = GameObject.FindGameObjectWithTag("Player").GetComponent<Throwing>();
		t.setShowControls(false);
	}	

	
	void OnTriggerEnter (Collider other) {
			if (other.tag =="Player" && !startManually) {		
				iniciarDialogo();
			}
	}




}
