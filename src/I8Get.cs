/*
 * Holds the game's text in Spanish and English as two parallel arrays that share indices. It
 * resolves a dialogue entry to the right language: getMsg turns a numeric string into an index and
 * passes it to getMensaje with the current LAN. getMensaje picks the array that matches the
 * language. Text that is not a number passes through unchanged, so scene data can mix table
 * indices with literal lines.
 */
using UnityEngine;

public class I8Get : MonoBehaviour {

	/// <summary>
	/// These are language ids compared only by getMensaje. They are static fields rather than
	/// constants, so code elsewhere can change them.
	/// </summary>
	public static int LAN_ESP=1;
	public static int LAN_ING=2;
	/// <summary>
	/// This is the language used by getMsg and it starts as English. Changing it affects only
	/// lookups made afterward; text already fetched stays as it was.
	/// </summary>
	public static int LAN=LAN_ING;



	/// <summary>
	/// The Spanish table. Entry 0 is the language's own name, most entries up to 71 are dialogue,
	/// and 72 to 84 are level titles. Its trailing index comments number it 0 to 84, the same as
	/// ING.
	/// </summary>
	public static string[] ESP= {
		"Español", //0
		"ah! Una calavera !", //1
		"recordar?", //2
		"Hola sobreviviente, recuerda presionar “B” para saltar y “A” para atacar", //3
		"No hay tiempo que perder.", //4
		"no recuerdas nada?", //5
		"Es peligroso el mundo es un caos. Las puertas del infierno se abrieron.", //6
		"Hay Multitudes de Monstruos.", //7
		"Recuerda, Alejate de los zombies. los Humanos no son rivales para ellos.", //8
		"Aunque si encontraras una espada otra cosa seria.", //9
		"Recuerda que puedes sujetar bloques presionando “a” y moverlos.", //10
		"Ese era mi hermano, Pero que fue lo que paso", //11
		"Que recuerdo tan desagradable", //12
		"Utiliza el portal azul para alcanzar zonas inaccesibles.", //13
		"Hey niño, Quieres vengar a tu hermano?", //14
		"Tienes que ir con el Viejo Brujo. Parate unos segundos en el portal", //15
		"Que?", //16
		"No lo entiendo", //17
		"Necesito encontrar a una calavera que asesinó a mi hermano.", //18
		"oh pero si eres tu !", //19
		"Te conozco de toda la vida, eres el que domina la vida y la muerte.", //20
		"no recuerdas nada?", //21
		"Ya veo, aun no se ha manifestado.", //22
		"Tu misión va más allá que una simple venganza." , //23
		"por ahora no eres rival para los espíritus malignos que invadieron el mundo.", //24
		"Tienes que conseguir las 3 reliquias que te ayudaran a liberar tu poder.", //25
		"Ahora ve al portal", //26
		"Adelante hay un espectro.", //27
		"No lo enfrentes, los medios mortales no pueden destruirlos.", //28
		"Usa los bloques", //29
		"Ayuda a las personas que viven aqui a destruir a los zombies.", //30
		"Bien lo has conseguido", //31
		"Parate en el círculo mágico", //32
		"Esto significa que yo...", //33
		"No puedo creer que yo hiciera eso", //34
		"Todo esto es culpa del Demonio" , //35
		"Este poder esta guerra.... La muerte de mi hermano…" , //36
		"No me puedo detener tengo que llegar hasta el final." , //37
		"Que es lo que me paso?", //38
		"De acuerdo", //39
		"Te transformaste sin estar listo, es por eso que no controlabas tu poder", //40
		"Lo Lamento...", //41
		"Si permaneces en estado calaverico por mucho tiempo moriras", //42
		"y no tendrás control de tus actos", //43
		"Muy bien ahora, continúa con la lucha", //44
		"Recuerda presionar el boton T para transformarte.", //45
		"Dicen que en este lugar se encuentra la entrada al infierno.", //46
		"Elimina todos los enemigos", //47
		"ggg...", //48
		"Que! Quieres ir al infierno a combatirlos?", //49
		"Bien, Supongo que no podré detenerte", //50
		"Te enseñare una técnica que te será de utilidad. Transformate y presiona 'A'", //51
		"No ensucies su memoria. El ya no esta...", //52
		"Jajaja! Tenemos prisionero a tu Hermano", //53
		"Asi que no tenias ni idea", //54
		"Esta Calaverita es tu hermano", //55
		"Ese poder que tienes solo afecta a los seres malvados.  Tu hermano solo sufrió una transformación.", //56
		"Trata de detenernos", //57
		"Maldicion, se fueron.", //58
		"Dicen que en este lugar se encuentra la entrada al infierno.", //59
		"Dicen que en este lugar se encuentra la entrada al infierno.", //60
		"???", //61
		"Asi que tu eres el chico de la tierra.", //62
		"No lo habias notado? Estamos en otro planeta", //63
		"Estas interfiriendo en mis planes. Te haré pagar." , //64
		"Vámonos a casa", //65
		"Gracias por rescatarme", //66
		"No, no puedo...", //67
		"Yo estoy en casa, Esta es una realidad alterna", //68
		"Cuando te transformas Mezclas 2 dimensiones", //69
		"Tu cuerpo y mente se mezclan con las de mi hermano, por eso la confusion", //70
		"Ahora que ya nos haz salvado, debes regresar a casa", //71
		"Nivel 1- El Heroe Despierta", //72
		"Nivel 2- Buscando al Brujo", //73
		"Nivel 3 - Primera Reliquia", //74
		"Nivel 4 - Segunda Reliquia", //75
		"Nivel 5 - Tercera Reliquia", //76
		"Nivel 6 - Una Extraña sorpresa", //77
		"Nivel 7 - Calle de los muertos", //78
		"Nivel 8- Piramide del sol", //79
		"Nivel 9 - Dentro de la piramide", //80
		"Nivel 10 - Puertas del Infierno", //81
		"Nivel 11 - Al rescate 1", //82
		"Nivel 12 - Al rescate 2", //83
		"Nivel 13 - Final" //84
	};

	/// <summary>
	/// The English table, kept index for index with ESP, so a line added to one must go at the same
	/// position in the other or the two languages drift apart.
	/// </summary>
	public static string[] ING= {
		"Ingles", //0
		"Ah! A skull!", //1
		"remember?", //2
		"Hello survivor recalls pressing  'B'  to jump and  'A' to attack", //3
		"No time to lose.", //4
		"do not remember anything?", //5
		"It's dangerous the world is in chaos. The gates of hell were opened.", //6
		"There are many Monster.", //7
		"Remember, stay away from the zombies. Humans are no match for them.", //8
		"Even if you found a sword would be something else.", //9
		"Remember that you can attach blocks pressing 'a' and move.", //10
		"That was my brother, but that was what happened", //11
		"That so unpleasant memories", //12
		"Use the blue portal to reach inaccessible areas.", //13
		"Hey kid, you want to avenge your brother?", //14
		"You have to go with the Old sorcerer. Stand few seconds in the portal", //15
		"What?", //16
		"I do not get it", //17
		"I need to find a skull who killed my brother.", //18
		"oh but if it's you!", //19
		"I've known you all your life, you're the one who dominates life and death.", //20
		"do not remember anything?", //21
		"I see, still has not been revealed.", //22
		"Your mission goes beyond a simple revenge." , //23
		"now you're no match for the evil spirits that invaded the world.", //24
		"You have to get 3 relics that will help you unleash your power.", //25
		"Now go to the portal", //26
		"Next there is a spectrum.", //27
		"Do not you face, mortals media can not destroy them.", //28
		"Use the blocks", //29
		"It helps people who live here to destroy the zombies.", //30
		"Well you've got", //31
		"Stand in the magic circle", //32
		"This means that I ...", //33
		"I can not believe I did that", //34
		"All this is the fault of the Devil" , //35
		"This power this war .... The death of my brother ...", //36
		"I can not stop me I have to go all the way." , //37
		"That's what happened to me?", //38
		"OK", //39
		"You transformed without being ready, that's why not you controlled your power", //40
		"I'm sorry ...", //41
		"If you stay in transformed long you will die", //42
		"and have no control over your actions", //43
		"Well now, the struggle continues", //44
		"Remember to press the button T to transform.", //45
		"They say this place is the entrance to hell.", //46
		"destroys all enemies", //47
		"ggg ...", //48
		"What! You want to go to hell to fight?", //49
		"Well, I guess I can not stop", //50
		"I'll show you a technique that will be helpful. Transform and press 'A'", //51
		"Do not litter your memory. The no longer ...", //52
		"Hahaha! We prisoner to your brother", //53
		"So you had no idea", //54
		"This is your brother Calaverita", //55
		"That power you have only affects the evil beings. Your brother just underwent a transformation.", //56
		"Try to stop", //57
		"Damn, they left.", //58
		"They say this place is the entrance to hell.", //59
		"They say this place is the entrance to hell.", //60
		"???", //61
		"So you're the guy on earth.", //62
		"You had not noticed? We're on another planet", //63
		"These interfering with my plans. I will make you pay.", //64
		"Let's go home", //65
		"Thank you for rescuing", //66
		"No, I can not ...", //67
		"I'm home, This is an alternate reality", //68
		"When you transform  Mixtures two dimensions", //69
		"Your body and mind are mixed with my brother, so the confusion", //70
		"Now that we do saved, you should go home", //71
		"Level 1- The Hero Awake", //72
		"Level 2 - Seeking the sorcerer", //73
		"Level 3 - First Relic", //74
		"Level 4 - Second Relic", //75
		"Level 5 - Third Relic", //76
		"Level 6 - A Strange surprise", //77
		"Level 7 - Street of the Dead", //78
		"Level 8- Pyramid of the Sun", //79
		"Level 9 - Inside the Pyramid", //80
		"Level 10 - Gates of Hell", //81
		"Level 11 - To the Rescue 1", //82
		"Level 12 - To the Rescue 2", //83
		"Level 13 - Final" //84
	};

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Entry point used by the dialogue code for every line. For example, "12" returns entry 12 in
	/// the current language, while "Hello" or an empty string comes back unchanged.
	/// </summary>
	public static string getMsg(string index){

		int val=-1;
		// int.TryParse also accepts a leading sign and surrounding whitespace, so " 7" resolves to
		// entry 7 and "-1" becomes index -1, which throws IndexOutOfRangeException in getMensaje.
		// A null index makes TryParse return false and comes back as null.
		if (int.TryParse(index,out val)){
			return getMensaje(val,LAN);
		}else{
			// Returning the input itself lets free text be written straight into dialogue arrays
			// without a table entry.
			return index;
		}

	}

	/// <summary>
	/// Looks up one entry with no range check, so any index outside 0 to 84 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static string getMensaje(int index,int lan){
		// Only LAN_ESP selects Spanish.
		if (lan==LAN_ESP){
			return ESP[index];
		}else{
			// Any other language value, including 0 or an unknown id, falls back to English.
			return ING[index];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
