/*
 * Makes a sprite act as a button that SC_ManagerButton drives. Start registers it by transform,
 * and the manager then calls Push on press, UnPush on release and Cancel when the pointer slides
 * off. Each of these sets the look through the chosen skin mode. Depending on _ActivationMode,
 * either Push or UnPush ends in Execute, which sends s_Method to GO_Target with the selected
 * parameter kind.
 */
using UnityEngine;

public class SC_Button : MonoBehaviour {
	
	#region Var
	//Getters
	public GameObject GO_Target;
	public string s_Method;
	
	public bool b_send_method_on_push;
	public string s_push_Method;
	
	public bool b_send_method_on_canceled;
	public string s_Cancel_Method;
	/// <summary>
	/// Set in Awake from the renderer's material, and only when b_change_color_when_pushed is on;
	/// the PlainColor skin tints it.
	/// </summary>
	Material Mat_Button;
	
	public bool b_Toggle; //Just like and on/off button 
	bool b_IsToggled;
	
	//Edit in battle type
	public ActivationMode _ActivationMode = ActivationMode.Unpush;
	
	//Cancel
	public bool b_CancelIfOutside = true;
	
	//Parameters
	public ParameterType _ParameterType;
	bool b_IsPushed;
	public int i_Parameter;
	public float f_Parameter;
	public Transform T_Parameter;
	public GameObject Ga_Parameter;
	
	//Sprite
	public bool b_change_color_when_pushed = true;
	public SkinType TypeOfSkin;
	
	//Texture
	public Sprite Texture_Normal;
	public Sprite Texture_Pushed;
	
	//Animator
	public Animator Animator_Button;
	public string s_animatoion_push;
	public string s_animator_bool;
	
	//Material
	public Material Mat_Normal;
	public Material Mat_Pushed;
	public SpriteRenderer _SpriteRend;
	
	//Color
	public Color Col_Normal = Color.white;
	public Color Col_Pushed = Color.blue;
	
	#endregion
	
	#region Enum
	//Enum
	public enum ActivationMode{Push,Unpush}
	
	public enum ParameterType{Null,Int,Float,Transform_,GameObject_}
	
	public enum SkinType{PlainColor,Texture_,Animator_,Material_}
	#endregion
	
	#region Mono
	void Awake () {
		if(b_change_color_when_pushed)
		{
			_SpriteRend = GetComponent<SpriteRenderer>();
			// With the flag off, Mat_Button stays null and _SpriteRend keeps whatever the
			// Inspector gave it.
			Mat_Button = _SpriteRend.material;
		}
	}	
	void Start () {
		//Register to the manager
		SC_ManagerButton.RegisterButton(transform,this);
		
		//Normal state
		if(b_change_color_when_pushed)
		{
			// Animator_ has no case here, so an animated button starts in whatever state its
			// Animator begins with.
			switch(TypeOfSkin)
			{
			case SkinType.PlainColor:
				Mat_Button.color = Col_Normal;
			break;
			case SkinType.Texture_:
				_SpriteRend.sprite = Texture_Normal;
			break;
			case SkinType.Material_:
				_SpriteRend.sharedMaterial = Mat_Normal;
			break;		
			}			
		}
	}
	#endregion
	
	#region Method

	public void Push()
	{	
		SC_SoundManager.PlaySoundEffect("Button");
		
		//Toggle
		b_IsToggled = !b_IsToggled;
		
		//Color or state change
		if(b_change_color_when_pushed)
		{
			switch(TypeOfSkin)
			{
			case SkinType.PlainColor:
				// b_IsToggled is flipped before this test. In toggle mode the first press (now
				// true) shows Col_Normal and UnPush then sets Col_Pushed, leaving the button lit.
				// The second press shows Col_Pushed and UnPush returns it to Col_Normal. Without
				// toggle, every press tints Col_Pushed.
				if( (b_Toggle && !b_IsToggled) ||  !b_Toggle)
				{
					Mat_Button.color = Col_Pushed;
				}else if( b_Toggle && b_IsToggled){
					Mat_Button.color = Col_Normal;
				}
			break;
			case SkinType.Texture_:
				if( (b_Toggle && !b_IsToggled )||  !b_Toggle)
				{
					_SpriteRend.sprite = Texture_Pushed;
				}else if( b_Toggle && b_IsToggled){
					_SpriteRend.sprite = Texture_Normal;
				}
			break;
			case SkinType.Animator_:
				if( (b_Toggle && !b_IsToggled )||  !b_Toggle)
				{
					Animator_Button.Play(s_animatoion_push);
					Animator_Button.SetBool(s_animator_bool,true);
				}else if( b_Toggle && b_IsToggled){
					Animator_Button.SetBool(s_animator_bool,false);
				}			
			break;
			case SkinType.Material_:
				// The Material_ skin ignores the toggle state: Push always sets Mat_Pushed and
				// UnPush always restores Mat_Normal.
				_SpriteRend.sharedMaterial = Mat_Pushed;
			break;			
			}
		}		
		
		if(b_send_method_on_push)
		{
			// This is sent before Execute, so in Push mode the push message reaches GO_Target
			// ahead of s_Method.
			GO_Target.SendMessage(s_push_Method,SendMessageOptions.DontRequireReceiver);
		}
		
		//Pushed state calling			
		if(_ActivationMode == ActivationMode.Push)
		{
			Execute();
		}else{
			// In Unpush mode only the flag is set here, and the action waits for UnPush; if a
			// Cancel comes in between, it never runs.
			b_IsPushed = true;
		}
	}
	
	public void UnPush()
	{		
		//Color or state change
		b_IsPushed = false;
		if(b_change_color_when_pushed)
		{
			switch(TypeOfSkin)
			{
			case SkinType.PlainColor:
				if( (b_Toggle && !b_IsToggled) ||  !b_Toggle)
				{
					Mat_Button.color = Col_Normal;
				}else if( b_Toggle && b_IsToggled){
					Mat_Button.color = Col_Pushed;
				}
			break;
			case SkinType.Texture_:
				if( (b_Toggle && !b_IsToggled )||  !b_Toggle)
				{
					_SpriteRend.sprite = Texture_Normal;
				}else if( b_Toggle && b_IsToggled){
					_SpriteRend.sprite = Texture_Pushed;
				}
			break;
			case SkinType.Animator_:
				if( (b_Toggle && !b_IsToggled )||  !b_Toggle)
				{
					Animator_Button.SetBool(s_animator_bool,false);
				}else if( b_Toggle && b_IsToggled){
					Animator_Button.Play(s_animatoion_push);
					Animator_Button.SetBool(s_animator_bool,true);
				}		
			break;
			case SkinType.Material_:
				_SpriteRend.sharedMaterial = Mat_Normal;
			break;			
			}
		}	
		
		//Uppushed state calling
		if(_ActivationMode == ActivationMode.Unpush)
		{
			Execute();
		}
	}
	/// <summary>
	/// Cancel neither runs Execute nor touches b_IsToggled, so a cancelled press still counts
	/// toward the toggle.
	/// </summary>
	public void Cancel()
	{
		//Normal state
		if(b_change_color_when_pushed)
		{
			switch(TypeOfSkin)
			{
			case SkinType.PlainColor:
				Mat_Button.color = Col_Normal;
			break;
			case SkinType.Texture_:
				_SpriteRend.sprite = Texture_Normal;
			break;
			case SkinType.Animator_:
				Animator_Button.SetBool(s_animator_bool,false);
			break;			
			case SkinType.Material_:
				_SpriteRend.sharedMaterial = Mat_Normal;
			break;			
			}			
		}
		
		if(b_send_method_on_canceled)
		{
			GO_Target.SendMessage(s_Cancel_Method,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Execute()
	{
		// With no target nothing is sent. DontRequireReceiver lets a target that lacks s_Method be
		// skipped without an error.
		if(GO_Target == null)return;
		switch(_ParameterType)
		{
		case ParameterType.Null:
			GO_Target.SendMessage(s_Method,SendMessageOptions.DontRequireReceiver);			
		break;
		
		case ParameterType.Int:
			GO_Target.SendMessage(s_Method,i_Parameter,SendMessageOptions.DontRequireReceiver);			
		break;
		
		case ParameterType.Float:
			GO_Target.SendMessage(s_Method,f_Parameter,SendMessageOptions.DontRequireReceiver);	
		break;
		
		case ParameterType.Transform_:
			GO_Target.SendMessage(s_Method,T_Parameter,SendMessageOptions.DontRequireReceiver);	
		break;
		
		case ParameterType.GameObject_:
			GO_Target.SendMessage(s_Method,Ga_Parameter,SendMessageOptions.DontRequireReceiver);	
		break;
		}
	}
	#endregion
}
