using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

namespace DustinHorne.Json.Examples
{
	public enum JNObjectType
    {
        BaseClass,
        SubClass
    }
}


namespace Newtonsoft.Json
{
    /// <summary>
    /// Specifies the state of the <see cref="JsonWriter"/>.
    /// </summary>
    public enum WriteState
    {
        /// <summary>
        /// An exception has been thrown, which has left the <see cref="JsonWriter"/> in an invalid state.
        /// You may call the <see cref="JsonWriter.Close"/> method to put the <see cref="JsonWriter"/> in the <c>Closed</c> state.
        /// Any other <see cref="JsonWriter"/> method calls results in an <see cref="InvalidOperationException"/> being thrown.
        /// </summary>
        Error = 0,

        /// <summary>
        /// The <see cref="JsonWriter.Close"/> method has been called.
        /// </summary>
        Closed = 1,

        /// <summary>
        /// An object is being written.
        /// </summary>
        Object = 2,

        /// <summary>
        /// A array is being written.
        /// </summary>
        Array = 3,

        /// <summary>
        /// A constructor is being written.
        /// </summary>
        Constructor = 4,

        /// <summary>
        /// A property is being written.
        /// </summary>
        Property = 5,

        /// <summary>
        /// A write method has not been called.
        /// </summary>
        Start = 6
    }
}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Specifies how constructors are used when initializing objects during deserialization by the <see cref="JsonSerializer"/>.
  /// </summary>
  public enum ConstructorHandling
  {
    /// <summary>
    /// The first constructor found is used. Prefers a default constructor.
    /// </summary>
    Default = 0,

    /// <summary>
    /// A non-public default constructor is used before falling back to a constructor with parameters.
    /// </summary>
    AllowNonPublicDefaultConstructor = 1,

  }

}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Specifies default value handling options for the <see cref="JsonSerializer"/>.
  /// </summary>
  [System.Flags]
  public enum DefaultValueHandling
  {
    /// <summary>
    /// Include members where the member value is the same as the member's default value when serializing objects.
    /// Included members are written to JSON. Has no effect when deserializing.
    /// </summary>
    Include = 0,

    /// <summary>
    /// Ignore members where the member value is the same as the member's default value when serializing objects
    /// so that is is not written to JSON.
    /// This option will ignore all default values (e.g. <c>null</c> for objects and nullable; <c>0</c> for integers,
    /// decimals and floating point numbers; and <c>false</c> for booleans). The default value ignored can be changed by
    /// <see cref="JsonSerializerSettings.DefaultValueHandling"/>.
    /// </summary>
    Ignore = 1,

    /// <summary>
    /// Members with a default value but no JSON will be set to their default value when deserializing.
    /// </summary>
    Populate = 2,

    /// <summary>
    /// Ignore members where the member value is the same as the member's default value when serializing objects
    /// and sets members to their default value when deserializing.
    /// </summary>
    IgnoreAndPopulate = 3,
  }

}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Specifies formatting options for the <see cref="JsonTextWriter"/>.
  /// </summary>
  public enum Formatting
  {
    /// <summary>
    /// No special formatting is applied. This is the default.
    /// </summary>
    None = 0,

    /// <summary>
    /// Causes child objects to be indented according to the <see cref="JsonTextWriter.Indentation"/> and <see cref="JsonTextWriter.IndentChar"/> settings.
    /// </summary>
    Indented = 1,
  }

}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Contract for a reader that has position information.
  /// </summary>
  public interface IJsonLineInfo
  {
    /// <summary>
    /// Gets a value indicating whether the class can return line information.
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if LineNumber and LinePosition can be provided; otherwise, <c>false</c>.
    /// </returns>
    bool HasLineInfo();

    /// <summary>
    /// Gets the current line number.
    /// </summary>
    /// <value>
    /// The current line number or 0 if no line information is available (for example,
    /// HasLineInfo returns <c>false</c>).
    /// </value>
    int LineNumber { get; }

    /// <summary>
    /// Gets the current line position.
    /// </summary>
    /// <value>
    /// The current line position or 0 if no line information is available (for example,
    /// HasLineInfo returns <c>false</c>).
    /// </value>
    int LinePosition { get; }

  }
}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Specifies the type of JSON token.
  /// </summary>
  public enum JsonToken
  {
    /// <summary>
    /// This is returned by the <see cref="JsonReader"/> if a <see cref="JsonReader.Read()"/> method has not been called.
    /// </summary>
    None = 0,

    /// <summary>
    /// An object start token.
    /// </summary>
    StartObject = 1,

    /// <summary>
    /// An array start token.
    /// </summary>
    StartArray = 2,

    /// <summary>
    /// A constructor start token.
    /// </summary>
    StartConstructor = 3,

    /// <summary>
    /// An object property name.
    /// </summary>
    PropertyName = 4,

    /// <summary>
    /// A comment.
    /// </summary>
    Comment = 5,

    /// <summary>
    /// Raw JSON.
    /// </summary>
    Raw = 6,

    /// <summary>
    /// An integer.
    /// </summary>
    Integer = 7,

    /// <summary>
    /// A float.
    /// </summary>
    Float = 8,

    /// <summary>
    /// A string.
    /// </summary>
    String = 9,

    /// <summary>
    /// A boolean.
    /// </summary>
    Boolean = 10,

    /// <summary>
    /// A null token.
    /// </summary>
    Null = 11,

    /// <summary>
    /// An undefined token.
    /// </summary>
    Undefined = 12,

    /// <summary>
    /// An object end token.
    /// </summary>
    EndObject = 13,

    /// <summary>
    /// An array end token.
    /// </summary>
    EndArray = 14,

    /// <summary>
    /// A constructor end token.
    /// </summary>
    EndConstructor = 15,

    /// <summary>
    /// A Date value.
    /// </summary>
    Date = 16,

    /// <summary>
    /// Byte data.
    /// </summary>
    Bytes = 17
  }

}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Specifies the member serialization options for the <see cref="JsonSerializer"/>.
  /// </summary>
  public enum MemberSerialization
  {
    /// <summary>
    /// All public members are serialized by default. Members can be excluded using <see cref="JsonIgnoreAttribute"/> or <see cref="NonSerializedAttribute"/>.
    /// This is the default member serialization mode.
    /// </summary>
    OptOut = 0,

    /// <summary>
    /// Only members must be marked with <see cref="JsonPropertyAttribute"/> or <see cref="DataMemberAttribute"/> are serialized.
    /// This member serialization mode can also be set by marking the class with <see cref="JsonObjectAttribute"/>.
    /// </summary>
    OptIn = 1,
  }

}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Specifies missing member handling options for the <see cref="JsonSerializer"/>.
  /// </summary>
  public enum MissingMemberHandling
  {
    /// <summary>
    /// Ignore a missing member and do not attempt to deserialize it.
    /// </summary>
    Ignore = 0,

    /// <summary>
    /// Throw a <see cref="JsonSerializationException"/> when a missing member is encountered during deserialization.
    /// </summary>
    Error = 1,
  }

}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Specifies null value handling options for the <see cref="JsonSerializer"/>.
  /// </summary>
  public enum NullValueHandling
  {
    /// <summary>
    /// Include null values when serializing and deserializing objects.
    /// </summary>
    Include = 0,

    /// <summary>
    /// Ignore null values when serializing and deserializing objects.
    /// </summary>
    Ignore = 1,
  }
}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Specifies reference handling options for the <see cref="JsonSerializer"/>.
  /// Note that references cannot be preserved when a value is set via a non-default constructor such as types that implement <see cref="ISerializable"/>.
  /// </summary>
  [System.Flags]
  public enum PreserveReferencesHandling
  {
    /// <summary>
    /// Do not preserve references when serializing types.
    /// </summary>
    None = 0,

    /// <summary>
    /// Preserve references when serializing into a JSON object structure.
    /// </summary>
    Objects = 1,

    /// <summary>
    /// Preserve references when serializing into a JSON array structure.
    /// </summary>
    Arrays = 2,

    /// <summary>
    /// Preserve references when serializing.
    /// </summary>
    All = 3,
  }

}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Specifies reference loop handling options for the <see cref="JsonSerializer"/>.
  /// </summary>
  public enum ReferenceLoopHandling
  {
    /// <summary>
    /// Throw a <see cref="JsonSerializationException"/> when a loop is encountered.
    /// </summary>
    Error = 0,

    /// <summary>
    /// Ignore loop references and do not serialize.
    /// </summary>
    Ignore = 1,

    /// <summary>
    /// Serialize loop references.
    /// </summary>
    Serialize = 2,
  }

}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Indicating whether a property is required.
  /// </summary>
  public enum Required
  {
    /// <summary>
    /// The property is not required. The default state.
    /// </summary>
    Default = 0,

    /// <summary>
    /// The property must be defined in JSON but can be a null value.
    /// </summary>
    AllowNull = 1,

    /// <summary>
    /// The property must be defined in JSON and cannot be a null value.
    /// </summary>
    Always = 2,
  }

}

namespace Newtonsoft.Json
{
  /// <summary>
  /// Specifies type name handling options for the <see cref="JsonSerializer"/>.
  /// </summary>
  [System.Flags]
  public enum TypeNameHandling
  {
    /// <summary>
    /// Do not include the .NET type name when serializing types.
    /// </summary>
    None = 0,

    /// <summary>
    /// Include the .NET type name when serializing into a JSON object structure.
    /// </summary>
    Objects = 1,

    /// <summary>
    /// Include the .NET type name when serializing into a JSON array structure.
    /// </summary>
    Arrays = 2,

    /// <summary>
    /// Include the .NET type name when the type of the object being serialized is not the same as its declared type.
    /// </summary>
    Auto = 4,

    /// <summary>
    /// Always include the .NET type name when serializing.
    /// </summary>
    All = Objects | Arrays
  }

}


namespace Newtonsoft.Json
{
  /// <summary>
  /// Specifies how object creation is handled by the <see cref="JsonSerializer"/>.
  /// </summary>
  public enum ObjectCreationHandling
  {
    /// <summary>
    /// Reuse existing objects, create new objects when needed.
    /// </summary>
    Auto = 0,

    /// <summary>
    /// Only reuse existing objects.
    /// </summary>
    Reuse = 1,

    /// <summary>
    /// Always create new objects.
    /// </summary>
    Replace = 2,
  }

}
namespace Newtonsoft.Json.Bson
{
  internal enum BsonBinaryType : byte // break convention
  {
    Binary = 0x00,
    Function = 0x01,
    [System.Obsolete("This type has been deprecated in the BSON specification. Use Binary instead.")]
    Data = 0x02,
    Uuid = 0x03,
    Md5 = 0x05,
    UserDefined = 0x80
  }
}
/// <summary>
/// Singleton owning the menus: start, game over, credits, store, ball store and casino. Also keeps
/// the running score, best score and coin texts and the option icon animation.
/// </summary>
public class SC_UIManager : MonoBehaviour {

	//Group events
	static SC_UIManager _instance;


	//GameOverMenu
	public GameObject GA_GameOverMenu;
	
	//Option Icons
	public GameObject GA_Icons;
	
	//startMenu
	public List<GameObject> Li_GA_StartMenu;
	
	//score
	public TextMesh Text_HighScore;
	public Text Text_Score46;
	
	public Text Text_Coins46;
	public Text Text_Coins462;
	public List<TextMesh> Li_TMeshCoins;
	
	//Icons stuff
	public List<Transform> Li_T_Icons;
	List<Vector3> Li_V3_LocalIconPosition;
	public AnimationCurve AC_Curve;
	bool b_IconsShowed;
	
	//Credits
	public GameObject GA_CreditsScreen;
	
	//store
	public GameObject GA_CharSelectionScreen;
	public GameObject GA_BallStore;
	public GameObject GA_CasinoSystem;
	
	//Button sprites casino button
	public List<SpriteRenderer> Li_SpRendCasinoButton;
	/// <summary>
	/// Every list of sprites here needs at least three entries, and Li_SpRendCasinoButton at least
	/// two: index 0 is on the start menu, index 1 on the game over menu.
	/// </summary>
	public List<Sprite> Li_GiftSprite;//0 = locked 1 = unlocked 2 = unlocked but on state2
	
	//Scene group on/off
	public static bool b_ISonGameOverScreen;
	public static bool b_ISonStartScreen;
	
	/// <summary>
	/// Every static method here goes through _instance, so none of them may run before this Awake.
	/// </summary>
	void Awake () {
		_instance = this;
	}	
	void Start () {
		// Game over is hidden before the start menu is shown because both share GA_Icons; the
		// reverse order would leave the icons off.
		STATIC_ShowGameOverMenu(false);
		STATIC_ShowStartMenu(true);
		UpdateCoinsText();
		// Must run before any icon animation, because it records the laid out positions the
		// coroutines move to.
		InitIcons();

		ShowCreditsScreen(false);
		
		//Store
		_instance.GA_CharSelectionScreen.SetActive(true);
		ShowCasinoSystem(false);
	}
	
	void InitIcons()
	{
		Li_V3_LocalIconPosition = new List<Vector3>();
		for(int i = 0 ; i < Li_T_Icons.Count ; i++)
		{
			//Init
			Li_V3_LocalIconPosition.Add(Li_T_Icons[i].localPosition);
			// Icons wait folded at their parent origin, hidden, until the options button opens
			// them.
			Li_T_Icons[i].localPosition = Vector3.zero;
			
			Li_T_Icons[i].gameObject.SetActive(false);
		}
	}
	
	void Update () {
		//Score 
		if(!SC_CharacterController.b_PlayerIsDead && SC_Manager.b_GameStarted)
		{
			SC_Manager.f_CurrScore += Time.deltaTime*8f;	
			UpdateScore();
		}
	}
	
	#region Score
	void UpdateScore()
	{
		Text_Score46.text = Mathf.RoundToInt(SC_Manager.f_CurrScore)+"m";
	}
	#endregion
	#region Coins
	public static void STATIC_UpdateCoinsText()
	{
		_instance.UpdateCoinsText();
	}
	
	/// <summary>
	/// Every coin text mirrors SC_Manager.i_Coins; call this after any change to coins.
	/// </summary>
	void UpdateCoinsText()
	{	
		for(int i = 0 ; i < Li_TMeshCoins.Count ; i++)
		{
			Li_TMeshCoins[i].text = SC_Manager.i_Coins.ToString();
		}
		
		Text_Coins46.text = SC_Manager.i_Coins.ToString();
		Text_Coins462.text = SC_Manager.i_Coins.ToString();
	}
	#endregion
	#region HighScore
	/// <summary>
	/// The best score is stored as an int, rounded from the float run score. Leaderboards are only
	/// updated when a run beats it.
	/// </summary>
	void UpdateHighScore()
	{
		//save the highscore if new highscore 
		if(SC_Manager.f_CurrScore > SC_Manager.i_BestScore)
		{
			SC_Manager.i_BestScore = Mathf.RoundToInt(SC_Manager.f_CurrScore);
			
			//update the score on all the leaderboards
			SC_SocialManager.STATIC_UpdateHighScore();
		}
		
		Text_HighScore.text = "Best: "+SC_Manager.i_BestScore+"m";
	}
	#endregion
	#region InterfaceMenu
	//Gameover
	public static void STATIC_ShowGameOverMenu(bool b_)
	{
		_instance.GA_GameOverMenu.SetActive(b_);
		_instance.GA_Icons.SetActive(b_);
		
		//Toggle de l'écran de fin
		b_ISonGameOverScreen = b_;
		
		if(b_)
		{
			//UPdate le highscore
			_instance.UpdateHighScore();
			
			//Update boutton magasin casino
			if(SC_Manager.i_Coins >= 100)
			{
				_instance.Li_SpRendCasinoButton[1].sprite = _instance.Li_GiftSprite[1];
			}else{
				_instance.Li_SpRendCasinoButton[1].sprite = _instance.Li_GiftSprite[0];
			}
			
			SC_GiftManager.ShowGift(SC_Manager.b_HasGift);
		}else{
			SC_GiftManager.ShowGift(false);
		}
		
		//Animer les boutons
		if(b_)
		{
			// Stopped first so opening a menu twice does not leave two blink loops running.
			_instance.StopCoroutine("AnimCasinoButton");
			_instance.StartCoroutine("AnimCasinoButton");
		}else{
			_instance.StopCoroutine("AnimCasinoButton");
		}
	}
	
	//StartMenu
	public static void STATIC_ShowStartMenu(bool b_)
	{
		for(int i = 0 ; i < _instance.Li_GA_StartMenu.Count ; i++)
		{
			_instance.Li_GA_StartMenu[i].SetActive(b_);
		}
		_instance.GA_Icons.SetActive(b_);
		
		//Toggle de l'écran de début
		b_ISonStartScreen = b_;
		
		//Animer les boutons
		if(b_)
		{
			_instance.StopCoroutine("AnimCasinoButton");
			_instance.StartCoroutine("AnimCasinoButton");
		}else{
			_instance.StopCoroutine("AnimCasinoButton");
		}
		
		//Update boutton magasin casino
		if(b_ && SC_Manager.i_Coins >= 100)
		{
			_instance.Li_SpRendCasinoButton[0].sprite = _instance.Li_GiftSprite[1];
		}else if(b_){
			_instance.Li_SpRendCasinoButton[0].sprite = _instance.Li_GiftSprite[0];
		}
	}
	#endregion
	#region Boutons
	/// <summary>
	/// Each call flips the icons between folded and open. A call made while one animation is
	/// running starts the other, and both move the icons in the same frames.
	/// </summary>
	void ShowOptionIcons()
	{			
		if(!b_IconsShowed)
		{
			StartCoroutine("IconMouvementDownCoroutine");
		}	
		else
		{
			StartCoroutine("IconMouvementUpCoroutine");
		}
		
		//Toggle
		b_IconsShowed = !b_IconsShowed;
	}
	
	/// <summary>
	/// Moves each icon from the origin to its recorded spot over 0.25 s along AC_Curve, then places
	/// it exactly at the end.
	/// </summary>
	IEnumerator IconMouvementDownCoroutine()
	{
		float f_StartTime = Time.timeSinceLevelLoad;
		float f_Delay = .25f;
		for(int i = 0 ; i < Li_T_Icons.Count ; i++)
		{
			//On les activent 
			Li_T_Icons[i].gameObject.SetActive(true);
		}
		// The last frame of the loop can fall short of t = 1, so the positions are set exactly
		// after it.
		while(Time.timeSinceLevelLoad < f_StartTime+f_Delay)
		{
			for(int i = 0 ; i < Li_T_Icons.Count ; i++)
			{
				Li_T_Icons[i].localPosition = Vector3.Lerp(Vector3.zero,Li_V3_LocalIconPosition[i],AC_Curve.Evaluate((Time.timeSinceLevelLoad-f_StartTime)/f_Delay));
			}
			
			yield return null;
		}
		for(int i = 0 ; i < Li_T_Icons.Count ; i++)
		{
			Li_T_Icons[i].localPosition = Li_V3_LocalIconPosition[i];
		}
	}
	
	/// <summary>
	/// Runs the opening in reverse; icons are disabled only after they reach the origin.
	/// </summary>
	IEnumerator IconMouvementUpCoroutine()
	{
		float f_StartTime = Time.timeSinceLevelLoad;
		float f_Delay = .25f;
		while(Time.timeSinceLevelLoad < f_StartTime+f_Delay)
		{
			for(int i = 0 ; i < Li_T_Icons.Count ; i++)
			{
				Li_T_Icons[i].localPosition = Vector3.Lerp(Li_V3_LocalIconPosition[i],Vector3.zero,AC_Curve.Evaluate((Time.timeSinceLevelLoad-f_StartTime)/f_Delay));
			}
			yield return null;
		}
		for(int i = 0 ; i < Li_T_Icons.Count ; i++)
		{
			Li_T_Icons[i].localPosition = Vector3.zero;
		}
		for(int i = 0 ; i < Li_T_Icons.Count ; i++)
		{
			//On les désactives
			Li_T_Icons[i].gameObject.SetActive(false);
		}
	}
	#endregion
	#region ExtraMenu
	/// <summary>
	/// Hiding the credits brings back the start or game over menu, whichever SC_Manager says is
	/// current, and lets the character punch again.
	/// </summary>
	public void ShowCreditsScreen(bool b_)
	{
		GA_CreditsScreen.SetActive(b_);
		
		//Show the other menus
		if(!b_ && SC_Manager.b_OnStartScreen)
		{
			STATIC_ShowStartMenu(true);			
		}else if(!b_ && !SC_Manager.b_OnStartScreen)
		{
			STATIC_ShowGameOverMenu(true);
		}
		
		if(!b_)
		{
			SC_CharacterController.b_StaticCanPunch = true;
		}
	}
	
	//Show
	public void ShowCreditsScreen2()
	{
		//Show
		GA_CreditsScreen.SetActive(true);
		//Hide
		STATIC_ShowStartMenu(false);
		STATIC_ShowGameOverMenu(false);
		
		
		SC_CharacterController.b_StaticCanPunch = false;
	}
	#endregion
	#region Store
	/// <summary>
	/// Hides only the selection screen; unlike the other closers it brings back no menu and does
	/// not turn punching back on.
	/// </summary>
	public static void HideStoreCharSelectionScreen()
	{
		_instance.GA_CharSelectionScreen.SetActive(false);
	}
	//Show
	public void ShowStoreCharSelectionScreen()
	{
		GA_CharSelectionScreen.SetActive(true);
		STATIC_ShowStartMenu(false);
		STATIC_ShowGameOverMenu(false);
		SC_CharacterController.b_StaticCanPunch = false;
	}
	
	public static void STATIC_ShowStoreCharSelectionScreen()
	{
		_instance.GA_CharSelectionScreen.SetActive(true);
		STATIC_ShowStartMenu(false);
		STATIC_ShowGameOverMenu(false);
		SC_CharacterController.b_StaticCanPunch = false;
	}
	#endregion
	
	#region BallStore
	/// <summary>
	/// Closing returns to whichever menu is current and turns punching back on. Opening only
	/// activates the store itself.
	/// </summary>
	public static void ShowBallStore(bool b_)
	{
		_instance.GA_BallStore.SetActive(b_);
		
		if(!b_)
		{
			if(SC_Manager.b_OnStartScreen)
			{
				STATIC_ShowStartMenu(true);				
			}else{
				STATIC_ShowGameOverMenu(true);
			}
			SC_CharacterController.b_StaticCanPunch = true;
		}
	}
	#endregion
	
	#region Casino
	void ShowCasinoScreen()
	{
		_instance.GA_CasinoSystem.SetActive(true);
		STATIC_ShowStartMenu(false);
		STATIC_ShowGameOverMenu(false);
		SC_CharacterController.b_StaticCanPunch = false;
	}
	public void HideCasinoSystem()
	{
		_instance.GA_CasinoSystem.SetActive(false);
		if(SC_Manager.b_OnStartScreen)
		{
			STATIC_ShowStartMenu(true);				
		}else{
			STATIC_ShowGameOverMenu(true);
		}
		SC_CharacterController.b_StaticCanPunch = true;
	}
	/// <summary>
	/// Start calls this with false, so right after the scene loads the start menu is shown a second
	/// time through this path.
	/// </summary>
	public static void ShowCasinoSystem(bool b_)
	{
		_instance.GA_CasinoSystem.SetActive(b_);
		
		if(!b_)
		{
			if(SC_Manager.b_OnStartScreen)
			{
				STATIC_ShowStartMenu(true);				
			}else{
				STATIC_ShowGameOverMenu(true);
			}
			SC_CharacterController.b_StaticCanPunch = true;
		}
	}
	#endregion
	
	/// <summary>
	/// While coins stay at 100 or more, both casino buttons alternate between the unlocked sprites
	/// every 0.3 s. The loop ends as soon as coins drop below 100 and leaves the last sprite shown.
	/// </summary>
	IEnumerator AnimCasinoButton()
	{
		while(SC_Manager.i_Coins >= 100)
		{
			Li_SpRendCasinoButton[0].sprite = Li_GiftSprite[1];
			 Li_SpRendCasinoButton[1].sprite = Li_GiftSprite[1];
			yield return new WaitForSeconds(.3f);
			 Li_SpRendCasinoButton[0].sprite = Li_GiftSprite[2];
			 Li_SpRendCasinoButton[1].sprite = Li_GiftSprite[2];
			yield return new WaitForSeconds(.3f);
		}
	}
}
