/*
 * Routes in-game menu commands to the level controller that matches the current level number.
 * Awake publishes the component through a static field. Start either sends the game back to the
 * scene at build index 0, or tells the promotion singleton that play has started and schedules a
 * translated local notification. Six public methods (home, level list, next, resume, pause and
 * reset) each read ALl_refernce.LevelNum and call the matching operation on that level's static
 * instance. Numbers 1 to 30 go to the LevelN_Game classes and 31 to 60 go to the LevelN_Game2
 * classes. The dispatchers keep no state of their own, so before any of them is called, only
 * LevelNum and the target level's instance need to be set.
 */
using UnityEngine;
using PRIDALIN;
using PRIDALIN.Promotion;

/// <summary>
/// A MonoBehaviour, so it runs only while attached to a GameObject in a loaded scene. The dispatch
/// methods read LevelNum fresh on every call, so the same component serves whichever level is
/// active without being told about level changes.
/// </summary>
public class GameUIGetBtns : MonoBehaviour {
	
	/// <summary>
	/// Static handle to this component, written in Awake. If two copies exist in a scene, the one
	/// whose Awake runs last overwrites the field. The field is only reassigned by another Awake,
	/// so it holds its last value until then.
	/// </summary>
	public static GameUIGetBtns GetBtninstance;
	

	/// <summary>
	/// Public, so Unity serializes the reference and it can be assigned on the component in the
	/// editor.
	/// </summary>
	public Renderer moreButtonRenderer;

 	/// <summary>
 	/// Unity runs Awake on active objects before any Start, so other components can read
 	/// GetBtninstance from their own Start without depending on script order.
 	/// </summary>
 	void Awake () {

		// Overwrites any earlier value with no check, so the latest instance to wake is the one
		// other code reaches through the static field.
		GetBtninstance = this;
	}

	/// <summary>
	/// Runs once, on the first frame the component is enabled, after every Awake in the scene has
	/// finished.
	/// </summary>
	void Start () {
	
		#region Ads NUll resolver

		// The whole of Start depends on this test. When the promotion singleton fails it, the game
		// is sent to build index 0 instead of carrying on in this scene.
		if (!PRIDALINPromotion.Instance)
		{
			// LoadLevel(0) uses the scene order in the build settings, so index 0 must stay the
			// scene the trailing comment names. Reordering the build list changes where this goes.
			Application.LoadLevel(0);// loading intro menu 
			// Leaves Start at once, so neither AtGameStart nor the notification request below runs
			// when the singleton is absent.
			return;
		}
		else
		{
			// Reached only when the test above passes, so AtGameStart is called only while a
			// promotion instance exists, once per Start of this component.
			PRIDALINPromotion.Instance.AtGameStart();
		}
		

		#endregion
		// The title and body text are both passed through TranslateIfAvailable before scheduling.
		// This line runs on every Start that gets past the promotion check, so each scene load
		// holding this component asks for the notification again.
		// PRIDALINAndroidNotification.Instance is used without a check, so it must exist by this
		// point.
		PRIDALINAndroidNotification.Instance.ScheduleLocalNotification(PRIDALINLocalizationExtended.TranslateIfAvailable("Extreme Bow Master"), PRIDALINLocalizationExtended.TranslateIfAvailable("Become A Master Of Kyudo - The Way Of The Bow"));
	
	}
	
	/// <summary>
	/// Sends the home command to the current level. Every dispatcher in this class maps LevelNum
	/// the same way: the value picks exactly one class and calls one method on its static instance.
	/// This method returns nothing and never changes LevelNum itself.
	/// </summary>
	public void Action_Home()
	{

		// There is no default branch. A LevelNum of 0, a negative value, or anything above 60
		// matches no case, and the call returns having done nothing.
		switch(ALl_refernce.LevelNum)
		{
			// Cases 1 to 30 use the first set. The class name and instance suffix both equal
			// LevelNum, so 1 goes to Level1_Game.InstanceLevel1_1.
			case 1:
				// C# throws NullReferenceException if this static instance is null. The level's
				// controller must have set it before the call.
				Level1_Game.InstanceLevel1_1.Action_Home ();
			break;
		   
			case 2:
				Level2_Game.InstanceLevel1_2.Action_Home();
			break; 
		  
		     case 3:
			        Level3_Game.InstanceLevel1_3.Action_Home();
			     break;
			 		 
			  case 4:
			        Level4_Game.InstanceLevel1_4.Action_Home();
			     break;
			  
			    case 5:
			        Level5_Game.InstanceLevel1_5.Action_Home();
			     break;

			   // Worked case: LevelNum 6 picks Level6_Game and its InstanceLevel1_6, with no
			   // offset applied in this range.
			   case 6:
			         Level6_Game.InstanceLevel1_6.Action_Home();
			     break;
			  		 
			    case 7:
			         Level7_Game.InstanceLevel1_7.Action_Home();
			     break;
  
			    case 8:
			         Level8_Game.InstanceLevel1_8.Action_Home();
			     break;
	
			    case 9:
			         Level9_Game.InstanceLevel1_9.Action_Home();
			     break;
			  
			   case 10:
			         Level10_Game.InstanceLevel1_10.Action_Home();
			     break;

			case 11:
			         Level11_Game.InstanceLevel1_11.Action_Home();
			     break;
			  
			   case 12:
			         Level12_Game.InstanceLevel1_12.Action_Home();
			     break;
			  
			   case 13:
			         Level13_Game.InstanceLevel1_13.Action_Home();
			     break;
			  
			   case 14:
			        Level14_Game.InstanceLevel1_14.Action_Home();
			     break;
			  
			   case 15:
			        Level15_Game.InstanceLevel1_15.Action_Home();
			     break;
			  
			  case 16:
			        Level16_Game.InstanceLevel1_16.Action_Home();
			     break;
			  
			  case 17:
			        Level17_Game.InstanceLevel1_17.Action_Home();
			     break;
			  
			   case 18:
			       Level18_Game.InstanceLevel1_18.Action_Home();
			     break;
			  
			   case 19:
			       Level19_Game.InstanceLevel1_19.Action_Home();
			     break;
			  
			  // Worked case: LevelNum 20 calls Level20_Game.InstanceLevel1_20.Action_Home. Each
			  // branch calls only its own class, so other levels are untouched.
			  case 20:
			       Level20_Game.InstanceLevel1_20.Action_Home();
			     break;
			  
			    case 21:
			        Level21_Game.InstanceLevel1_21.Action_Home();
			     break;
			  
			   case 22:
			       Level22_Game.InstanceLevel1_22.Action_Home();
			     break;
			  
			    case 23:
			      Level23_Game.InstanceLevel1_23.Action_Home();
			     break;
			  
			    case 24:
			      Level24_Game.InstanceLevel1_24.Action_Home();
			     break;
			  
			    case 25:
			      Level25_Game.InstanceLevel1_25.Action_Home();
			     break;
			  
			   case 26:
			     Level26_Game.InstanceLevel1_26.Action_Home();
			     break;
			  
			   case 27:
			     Level27_Game.InstanceLevel1_27.Action_Home();
			     break;
			  
			   case 28:
			    Level28_Game.InstanceLevel1_28.Action_Home();
			     break;
			  
			   case 29:
			    Level29_Game.InstanceLevel1_29.Action_Home();
			     break;
			  
			   // 30 is the last number in the first set. The next case switches to the classes
			   // with the Game2 suffix.
			   case 30:
			    Level30_Game.InstanceLevel1_30.Action_Home();
			     break;
			  
			   // From 31 on, the class and instance suffix are LevelNum minus 30. So 31 gives
			   // Level1_Game2.InstanceLevel2_1, not a Level31 class.
			   case 31:
			    Level1_Game2.InstanceLevel2_1.Action_Home();
			     break;
			  
			   case 32:
			    Level2_Game2.InstanceLevel2_2.Action_Home();
			     break;
			  
			  case 33:
			    Level3_Game2.InstanceLevel2_3.Action_Home();
			     break;
			  
			  case 34:
			      Level4_Game2.InstanceLevel2_4.Action_Home();
			     break;
			  
			   case 35:
			      Level5_Game2.InstanceLevel2_5.Action_Home();
			     break;
			  
			   case 36:
			      Level6_Game2.InstanceLevel2_6.Action_Home();
			     break;
			  
			    case 37:
			      Level7_Game2.InstanceLevel2_7.Action_Home();
			     break;
			  
			   case 38:
			      Level8_Game2.InstanceLevel2_8.Action_Home();
			     break;
			  
			    case 39:
			      Level9_Game2.InstanceLevel2_9.Action_Home();
			     break;
			  
			    case 40:
			      Level10_Game2.InstanceLevel2_10.Action_Home();
			     break;
			  
			 case 41:
			      Level11_Game2.InstanceLevel2_11.Action_Home();
			     break;
			  
			   case 42:
			      Level12_Game2.InstanceLevel2_12.Action_Home();
			     break;
			  
			    case 43:
			      Level13_Game2.InstanceLevel2_13.Action_Home();
			     break;
			  
			   case 44:
			      Level14_Game2.InstanceLevel2_14.Action_Home();
			     break;
			  
			   // Worked case: LevelNum 45, minus 30, is 15, giving
			   // Level15_Game2.InstanceLevel2_15.
			   case 45:
			      Level15_Game2.InstanceLevel2_15.Action_Home();
			     break;
			  
			 case 46:
			      Level16_Game2.InstanceLevel2_16.Action_Home();
			     break;
			  
			  case 47:
			      Level17_Game2.InstanceLevel2_17.Action_Home();
			     break;
			  
			   case 48:
			      Level18_Game2.InstanceLevel2_18.Action_Home();
			     break;
			  
			    case 49:
			      Level19_Game2.InstanceLevel2_19.Action_Home();
			     break;
			  
			   case 50:
			      Level20_Game2.InstanceLevel2_20.Action_Home();
			     break;
			  
			    case 51:
			      Level21_Game2.InstanceLevel2_21.Action_Home();
			     break;
			  
			   case 52:
			      Level22_Game2.InstanceLevel2_22.Action_Home();
			     break; 
			 
			 case 53:
			      Level23_Game2.InstanceLevel2_23.Action_Home();
			     break;
			  
			   case 54:
			      Level24_Game2.InstanceLevel2_24.Action_Home();
			     break;
			  
			 case 55:
			      Level25_Game2.InstanceLevel2_25.Action_Home();
			     break;
			  
			   case 56:
			      Level26_Game2.InstanceLevel2_26.Action_Home();
			     break;
			  
			 case 57:
			      Level27_Game2.InstanceLevel2_27.Action_Home();
			     break;
			  
			 case 58:
			      Level28_Game2.InstanceLevel2_28.Action_Home();
			     break;
			  
			 case 59:
			      Level29_Game2.InstanceLevel2_29.Action_Home();
			     break;
			  
			 // 60 is the highest number handled: 60 − 30 = 30, which gives Level30_Game2. A new
			 // level would need a matching case in this switch and in all five other switches, or
			 // those commands would do nothing for it.
			 case 60:
			      Level30_Game2.InstanceLevel2_30.Action_Home();
			     break;
		
		}
	}
		
		
	/// <summary>
	/// Sends the level-list command to the current level with the same mapping as Action_Home.
	/// LevelNum is read at call time, so a caller that changes LevelNum first redirects the command
	/// to another controller.
	/// </summary>
	public void Action_Levels()
	{

		// The mapping is the same as in every other switch here: 1 to 30 go to LevelN_Game, and 31
		// to 60 go to Level(N−30)_Game2. Values outside 1 to 60 fall through with no effect.
		switch(ALl_refernce.LevelNum)
		{
			// Unlike the next three switches, case 1 here logs nothing. The command is passed on
			// silently.
			case 1:
				Level1_Game.InstanceLevel1_1.Action_Levels ();
			break;
		   
			case 2:
				Level2_Game.InstanceLevel1_2.Action_Levels();
			break; 
		  
		     case 3:
			        Level3_Game.InstanceLevel1_3.Action_Levels();
			     break;
			 		 
			  case 4:
			        Level4_Game.InstanceLevel1_4.Action_Levels();
			     break;
			  
			    case 5:
			        Level5_Game.InstanceLevel1_5.Action_Levels();
			     break;

			   // Worked case: LevelNum 6 calls Level6_Game.InstanceLevel1_6.Action_Levels, in the
			   // first set with no offset.
			   case 6:
			         Level6_Game.InstanceLevel1_6.Action_Levels();
			     break;
			  		 
			    case 7:
			         Level7_Game.InstanceLevel1_7.Action_Levels();
			     break;
  
			    case 8:
			         Level8_Game.InstanceLevel1_8.Action_Levels();
			     break;
	
			    case 9:
			         Level9_Game.InstanceLevel1_9.Action_Levels();
			     break;
			  
			   case 10:
			         Level10_Game.InstanceLevel1_10.Action_Levels();
			     break;

			case 11:
			         Level11_Game.InstanceLevel1_11.Action_Levels();
			     break;
			  
			   case 12:
			         Level12_Game.InstanceLevel1_12.Action_Levels();
			     break;
			  
			   case 13:
			         Level13_Game.InstanceLevel1_13.Action_Levels();
			     break;
			  
			   case 14:
			        Level14_Game.InstanceLevel1_14.Action_Levels();
			     break;
			  
			   case 15:
			        Level15_Game.InstanceLevel1_15.Action_Levels();
			     break;
			  
			  case 16:
			        Level16_Game.InstanceLevel1_16.Action_Levels();
			     break;
			  
			  case 17:
			        Level17_Game.InstanceLevel1_17.Action_Levels();
			     break;
			  
			   case 18:
			       Level18_Game.InstanceLevel1_18.Action_Levels();
			     break;
			  
			   case 19:
			       Level19_Game.InstanceLevel1_19.Action_Levels();
			     break;
			  
			  // Worked case: LevelNum 20 gives Level20_Game.InstanceLevel1_20. The controller must
			  // already exist, or the call throws.
			  case 20:
			       Level20_Game.InstanceLevel1_20.Action_Levels();
			     break;
			  
			    case 21:
			        Level21_Game.InstanceLevel1_21.Action_Levels();
			     break;
			  
			   case 22:
			       Level22_Game.InstanceLevel1_22.Action_Levels();
			     break;
			  
			    case 23:
			      Level23_Game.InstanceLevel1_23.Action_Levels();
			     break;
			  
			    case 24:
			      Level24_Game.InstanceLevel1_24.Action_Levels();
			     break;
			  
			    case 25:
			      Level25_Game.InstanceLevel1_25.Action_Levels();
			     break;
			  
			   case 26:
			     Level26_Game.InstanceLevel1_26.Action_Levels();
			     break;
			  
			   case 27:
			     Level27_Game.InstanceLevel1_27.Action_Levels();
			     break;
			  
			   case 28:
			    Level28_Game.InstanceLevel1_28.Action_Levels();
			     break;
			  
			   case 29:
			    Level29_Game.InstanceLevel1_29.Action_Levels();
			     break;
			  
			   case 30:
			    Level30_Game.InstanceLevel1_30.Action_Levels();
			     break;
			  
			   // The second set starts here. 31 − 30 = 1, so this branch calls
			   // Level1_Game2.InstanceLevel2_1 rather than a first-set class.
			   case 31:
			    Level1_Game2.InstanceLevel2_1.Action_Levels();
			     break;
			  
			   case 32:
			    Level2_Game2.InstanceLevel2_2.Action_Levels();
			     break;
			  
			  case 33:
			    Level3_Game2.InstanceLevel2_3.Action_Levels();
			     break;
			  
			  case 34:
			      Level4_Game2.InstanceLevel2_4.Action_Levels();
			     break;
			  
			   case 35:
			      Level5_Game2.InstanceLevel2_5.Action_Levels();
			     break;
			  
			   case 36:
			      Level6_Game2.InstanceLevel2_6.Action_Levels();
			     break;
			  
			    case 37:
			      Level7_Game2.InstanceLevel2_7.Action_Levels();
			     break;
			  
			   case 38:
			      Level8_Game2.InstanceLevel2_8.Action_Levels();
			     break;
			  
			    case 39:
			      Level9_Game2.InstanceLevel2_9.Action_Levels();
			     break;
			  
			    case 40:
			      Level10_Game2.InstanceLevel2_10.Action_Levels();
			     break;
			  
			 case 41:
			      Level11_Game2.InstanceLevel2_11.Action_Levels();
			     break;
			  
			   case 42:
			      Level12_Game2.InstanceLevel2_12.Action_Levels();
			     break;
			  
			    case 43:
			      Level13_Game2.InstanceLevel2_13.Action_Levels();
			     break;
			  
			   case 44:
			      Level14_Game2.InstanceLevel2_14.Action_Levels();
			     break;
			  
			   // Worked case: LevelNum 45 gives Level15_Game2.InstanceLevel2_15.Action_Levels.
			   case 45:
			      Level15_Game2.InstanceLevel2_15.Action_Levels();
			     break;
			  
			 case 46:
			      Level16_Game2.InstanceLevel2_16.Action_Levels();
			     break;
			  
			  case 47:
			      Level17_Game2.InstanceLevel2_17.Action_Levels();
			     break;
			  
			   case 48:
			      Level18_Game2.InstanceLevel2_18.Action_Levels();
			     break;
			  
			    case 49:
			      Level19_Game2.InstanceLevel2_19.Action_Levels();
			     break;
			  
			   case 50:
			      Level20_Game2.InstanceLevel2_20.Action_Levels();
			     break;
			  
			    case 51:
			      Level21_Game2.InstanceLevel2_21.Action_Levels();
			     break;
			  
			   case 52:
			      Level22_Game2.InstanceLevel2_22.Action_Levels();
			     break; 
			 
			 case 53:
			      Level23_Game2.InstanceLevel2_23.Action_Levels();
			     break;
			  
			   case 54:
			      Level24_Game2.InstanceLevel2_24.Action_Levels();
			     break;
			  
			 case 55:
			      Level25_Game2.InstanceLevel2_25.Action_Levels();
			     break;
			  
			   case 56:
			      Level26_Game2.InstanceLevel2_26.Action_Levels();
			     break;
			  
			 case 57:
			      Level27_Game2.InstanceLevel2_27.Action_Levels();
			     break;
			  
			 case 58:
			      Level28_Game2.InstanceLevel2_28.Action_Levels();
			     break;
			  
			 case 59:
			      Level29_Game2.InstanceLevel2_29.Action_Levels();
			     break;
			  
			 // Upper bound of the mapping: 60 − 30 = 30, which gives Level30_Game2. Any larger
			 // LevelNum leaves this switch with no call made.
			 case 60:
			      Level30_Game2.InstanceLevel2_30.Action_Levels();
			     break;
		
		}
	}
	
		
	
	/// <summary>
	/// Sends the next command to the current level. This dispatcher does not advance LevelNum. Any
	/// change to the level number happens inside the called controller, if at all, and the next
	/// dispatch reads whatever value is stored then.
	/// </summary>
	public void Action_Next()
	{

		// Same 1–60 mapping as the other dispatchers. Out-of-range values do nothing.
		switch(ALl_refernce.LevelNum)
		{
			// Only this branch writes a debug log. Levels 2 to 60 pass the command on without
			// logging.
			case 1:
				Level1_Game.InstanceLevel1_1.Action_Next ();
			   	// The log line runs after the controller call returns. If Action_Next throws,
			   	// nothing is logged.
			   	Debug.Log ("next called" );
			break;
		   
			case 2:
				Level2_Game.InstanceLevel1_2.Action_Next();
			break; 
		  
		     case 3:
			        Level3_Game.InstanceLevel1_3.Action_Next();
			     break;
			 		 
			  case 4:
			        Level4_Game.InstanceLevel1_4.Action_Next();
			     break;
			  
			    case 5:
			        Level5_Game.InstanceLevel1_5.Action_Next();
			     break;

			   // Worked case: LevelNum 6 calls Level6_Game.InstanceLevel1_6.Action_Next.
			   case 6:
			         Level6_Game.InstanceLevel1_6.Action_Next();
			     break;
			  		 
			    case 7:
			         Level7_Game.InstanceLevel1_7.Action_Next();
			     break;
  
			    case 8:
			         Level8_Game.InstanceLevel1_8.Action_Next();
			     break;
	
			    case 9:
			         Level9_Game.InstanceLevel1_9.Action_Next();
			     break;
			  
			   case 10:
			         Level10_Game.InstanceLevel1_10.Action_Next();
			     break;

			case 11:
			         Level11_Game.InstanceLevel1_11.Action_Next();
			     break;
			  
			   case 12:
			         Level12_Game.InstanceLevel1_12.Action_Next();
			     break;
			  
			   case 13:
			         Level13_Game.InstanceLevel1_13.Action_Next();
			     break;
			  
			   case 14:
			        Level14_Game.InstanceLevel1_14.Action_Next();
			     break;
			  
			   case 15:
			        Level15_Game.InstanceLevel1_15.Action_Next();
			     break;
			  
			  case 16:
			        Level16_Game.InstanceLevel1_16.Action_Next();
			     break;
			  
			  case 17:
			        Level17_Game.InstanceLevel1_17.Action_Next();
			     break;
			  
			   case 18:
			       Level18_Game.InstanceLevel1_18.Action_Next();
			     break;
			  
			   case 19:
			       Level19_Game.InstanceLevel1_19.Action_Next();
			     break;
			  
			  // Worked case: LevelNum 20 calls Level20_Game.InstanceLevel1_20.Action_Next. Nothing
			  // else in this class runs afterwards.
			  case 20:
			       Level20_Game.InstanceLevel1_20.Action_Next();
			     break;
			  
			    case 21:
			        Level21_Game.InstanceLevel1_21.Action_Next();
			     break;
			  
			   case 22:
			       Level22_Game.InstanceLevel1_22.Action_Next();
			     break;
			  
			    case 23:
			      Level23_Game.InstanceLevel1_23.Action_Next();
			     break;
			  
			    case 24:
			      Level24_Game.InstanceLevel1_24.Action_Next();
			     break;
			  
			    case 25:
			      Level25_Game.InstanceLevel1_25.Action_Next();
			     break;
			  
			   case 26:
			     Level26_Game.InstanceLevel1_26.Action_Next();
			     break;
			  
			   case 27:
			     Level27_Game.InstanceLevel1_27.Action_Next();
			     break;
			  
			   case 28:
			    Level28_Game.InstanceLevel1_28.Action_Next();
			     break;
			  
			   case 29:
			    Level29_Game.InstanceLevel1_29.Action_Next();
			     break;
			  
			   case 30:
			    Level30_Game.InstanceLevel1_30.Action_Next();
			     break;
			  
			   // Offset starts: 31 − 30 = 1, so this calls
			   // Level1_Game2.InstanceLevel2_1.Action_Next.
			   case 31:
			    Level1_Game2.InstanceLevel2_1.Action_Next();
			     break;
			  
			   case 32:
			    Level2_Game2.InstanceLevel2_2.Action_Next();
			     break;
			  
			  case 33:
			    Level3_Game2.InstanceLevel2_3.Action_Next();
			     break;
			  
			  case 34:
			      Level4_Game2.InstanceLevel2_4.Action_Next();
			     break;
			  
			   case 35:
			      Level5_Game2.InstanceLevel2_5.Action_Next();
			     break;
			  
			   case 36:
			      Level6_Game2.InstanceLevel2_6.Action_Next();
			     break;
			  
			    case 37:
			      Level7_Game2.InstanceLevel2_7.Action_Next();
			     break;
			  
			   case 38:
			      Level8_Game2.InstanceLevel2_8.Action_Next();
			     break;
			  
			    case 39:
			      Level9_Game2.InstanceLevel2_9.Action_Next();
			     break;
			  
			    case 40:
			      Level10_Game2.InstanceLevel2_10.Action_Next();
			     break;
			  
			 case 41:
			      Level11_Game2.InstanceLevel2_11.Action_Next();
			     break;
			  
			   case 42:
			      Level12_Game2.InstanceLevel2_12.Action_Next();
			     break;
			  
			    case 43:
			      Level13_Game2.InstanceLevel2_13.Action_Next();
			     break;
			  
			   case 44:
			      Level14_Game2.InstanceLevel2_14.Action_Next();
			     break;
			  
			   // Worked case: LevelNum 45 gives Level15_Game2.InstanceLevel2_15.Action_Next.
			   case 45:
			      Level15_Game2.InstanceLevel2_15.Action_Next();
			     break;
			  
			 case 46:
			      Level16_Game2.InstanceLevel2_16.Action_Next();
			     break;
			  
			  case 47:
			      Level17_Game2.InstanceLevel2_17.Action_Next();
			     break;
			  
			   case 48:
			      Level18_Game2.InstanceLevel2_18.Action_Next();
			     break;
			  
			    case 49:
			      Level19_Game2.InstanceLevel2_19.Action_Next();
			     break;
			  
			   case 50:
			      Level20_Game2.InstanceLevel2_20.Action_Next();
			     break;
			  
			    case 51:
			      Level21_Game2.InstanceLevel2_21.Action_Next();
			     break;
			  
			   case 52:
			      Level22_Game2.InstanceLevel2_22.Action_Next();
			     break; 
			 
			 case 53:
			      Level23_Game2.InstanceLevel2_23.Action_Next();
			     break;
			  
			   case 54:
			      Level24_Game2.InstanceLevel2_24.Action_Next();
			     break;
			  
			 case 55:
			      Level25_Game2.InstanceLevel2_25.Action_Next();
			     break;
			  
			   case 56:
			      Level26_Game2.InstanceLevel2_26.Action_Next();
			     break;
			  
			 case 57:
			      Level27_Game2.InstanceLevel2_27.Action_Next();
			     break;
			  
			 case 58:
			      Level28_Game2.InstanceLevel2_28.Action_Next();
			     break;
			  
			 case 59:
			      Level29_Game2.InstanceLevel2_29.Action_Next();
			     break;
			  
			 // Highest case: 60 − 30 = 30, which gives Level30_Game2. Nothing here handles moving
			 // on from level 60; that is left to the called controller.
			 case 60:
			      Level30_Game2.InstanceLevel2_30.Action_Next();
			     break;
		
		}
	}
	
	
	/// <summary>
	/// Sends the resume command to the current level. Calling it with a LevelNum different from the
	/// one paused would resume the wrong controller, because the number is looked up again on each
	/// call.
	/// </summary>
	public void Action_Resume()
	{

		// Identical mapping to Action_Pause_IN_Game. A pause and its resume reach the same
		// controller only if LevelNum does not change in between.
		switch(ALl_refernce.LevelNum)
		{
			// Case 1 alone logs a debug line after the call, as in the next and pause switches.
			case 1:
				Level1_Game.InstanceLevel1_1.Action_Resume ();
			   	Debug.Log ("resume called" );
			break;
		   
			case 2:
				Level2_Game.InstanceLevel1_2.Action_Resume();
			break; 
		  
		     case 3:
			        Level3_Game.InstanceLevel1_3.Action_Resume();
			     break;
			 		 
			  case 4:
			        Level4_Game.InstanceLevel1_4.Action_Resume();
			     break;
			  
			    case 5:
			        Level5_Game.InstanceLevel1_5.Action_Resume();
			     break;

			   // Worked case: LevelNum 6 calls Level6_Game.InstanceLevel1_6.Action_Resume.
			   case 6:
			         Level6_Game.InstanceLevel1_6.Action_Resume();
			     break;
			  		 
			    case 7:
			         Level7_Game.InstanceLevel1_7.Action_Resume();
			     break;
  
			    case 8:
			         Level8_Game.InstanceLevel1_8.Action_Resume();
			     break;
	
			    case 9:
			         Level9_Game.InstanceLevel1_9.Action_Resume();
			     break;
			  
			   case 10:
			         Level10_Game.InstanceLevel1_10.Action_Resume();
			     break;

			case 11:
			         Level11_Game.InstanceLevel1_11.Action_Resume();
			     break;
			  
			   case 12:
			         Level12_Game.InstanceLevel1_12.Action_Resume();
			     break;
			  
			   case 13:
			         Level13_Game.InstanceLevel1_13.Action_Resume();
			     break;
			  
			   case 14:
			        Level14_Game.InstanceLevel1_14.Action_Resume();
			     break;
			  
			   case 15:
			        Level15_Game.InstanceLevel1_15.Action_Resume();
			     break;
			  
			  case 16:
			        Level16_Game.InstanceLevel1_16.Action_Resume();
			     break;
			  
			  case 17:
			        Level17_Game.InstanceLevel1_17.Action_Resume();
			     break;
			  
			   case 18:
			       Level18_Game.InstanceLevel1_18.Action_Resume();
			     break;
			  
			   case 19:
			       Level19_Game.InstanceLevel1_19.Action_Resume();
			     break;
			  
			  // Worked case: LevelNum 20 calls Level20_Game.InstanceLevel1_20.Action_Resume.
			  case 20:
			       Level20_Game.InstanceLevel1_20.Action_Resume();
			     break;
			  
			    case 21:
			        Level21_Game.InstanceLevel1_21.Action_Resume();
			     break;
			  
			   case 22:
			       Level22_Game.InstanceLevel1_22.Action_Resume();
			     break;
			  
			    case 23:
			      Level23_Game.InstanceLevel1_23.Action_Resume();
			     break;
			  
			    case 24:
			      Level24_Game.InstanceLevel1_24.Action_Resume();
			     break;
			  
			    case 25:
			      Level25_Game.InstanceLevel1_25.Action_Resume();
			     break;
			  
			   case 26:
			     Level26_Game.InstanceLevel1_26.Action_Resume();
			     break;
			  
			   case 27:
			     Level27_Game.InstanceLevel1_27.Action_Resume();
			     break;
			  
			   case 28:
			    Level28_Game.InstanceLevel1_28.Action_Resume();
			     break;
			  
			   case 29:
			    Level29_Game.InstanceLevel1_29.Action_Resume();
			     break;
			  
			   case 30:
			    Level30_Game.InstanceLevel1_30.Action_Resume();
			     break;
			  
			   // Second set: 31 − 30 = 1, so Level1_Game2.InstanceLevel2_1 is resumed.
			   case 31:
			    Level1_Game2.InstanceLevel2_1.Action_Resume();
			     break;
			  
			   case 32:
			    Level2_Game2.InstanceLevel2_2.Action_Resume();
			     break;
			  
			  case 33:
			    Level3_Game2.InstanceLevel2_3.Action_Resume();
			     break;
			  
			  case 34:
			      Level4_Game2.InstanceLevel2_4.Action_Resume();
			     break;
			  
			   case 35:
			      Level5_Game2.InstanceLevel2_5.Action_Resume();
			     break;
			  
			   case 36:
			      Level6_Game2.InstanceLevel2_6.Action_Resume();
			     break;
			  
			    case 37:
			      Level7_Game2.InstanceLevel2_7.Action_Resume();
			     break;
			  
			   case 38:
			      Level8_Game2.InstanceLevel2_8.Action_Resume();
			     break;
			  
			    case 39:
			      Level9_Game2.InstanceLevel2_9.Action_Resume();
			     break;
			  
			    case 40:
			      Level10_Game2.InstanceLevel2_10.Action_Resume();
			     break;
			  
			 case 41:
			      Level11_Game2.InstanceLevel2_11.Action_Resume();
			     break;
			  
			   case 42:
			      Level12_Game2.InstanceLevel2_12.Action_Resume();
			     break;
			  
			    case 43:
			      Level13_Game2.InstanceLevel2_13.Action_Resume();
			     break;
			  
			   case 44:
			      Level14_Game2.InstanceLevel2_14.Action_Resume();
			     break;
			  
			   // Worked case: LevelNum 45 resumes Level15_Game2.InstanceLevel2_15.
			   case 45:
			      Level15_Game2.InstanceLevel2_15.Action_Resume();
			     break;
			  
			 case 46:
			      Level16_Game2.InstanceLevel2_16.Action_Resume();
			     break;
			  
			  case 47:
			      Level17_Game2.InstanceLevel2_17.Action_Resume();
			     break;
			  
			   case 48:
			      Level18_Game2.InstanceLevel2_18.Action_Resume();
			     break;
			  
			    case 49:
			      Level19_Game2.InstanceLevel2_19.Action_Resume();
			     break;
			  
			   case 50:
			      Level20_Game2.InstanceLevel2_20.Action_Resume();
			     break;
			  
			    case 51:
			      Level21_Game2.InstanceLevel2_21.Action_Resume();
			     break;
			  
			   case 52:
			      Level22_Game2.InstanceLevel2_22.Action_Resume();
			     break; 
			 
			 case 53:
			      Level23_Game2.InstanceLevel2_23.Action_Resume();
			     break;
			  
			   case 54:
			      Level24_Game2.InstanceLevel2_24.Action_Resume();
			     break;
			  
			 case 55:
			      Level25_Game2.InstanceLevel2_25.Action_Resume();
			     break;
			  
			   case 56:
			      Level26_Game2.InstanceLevel2_26.Action_Resume();
			     break;
			  
			 case 57:
			      Level27_Game2.InstanceLevel2_27.Action_Resume();
			     break;
			  
			 case 58:
			      Level28_Game2.InstanceLevel2_28.Action_Resume();
			     break;
			  
			 case 59:
			      Level29_Game2.InstanceLevel2_29.Action_Resume();
			     break;
			  
			 // Last case: 60 − 30 = 30, which gives Level30_Game2.InstanceLevel2_30.Action_Resume.
			 case 60:
			      Level30_Game2.InstanceLevel2_30.Action_Resume();
			     break;
		}
	}
	



	/// <summary>
	/// Sends the pause command to the current level. It pairs with Action_Resume, which uses the
	/// same table, so both land on one controller as long as LevelNum is unchanged.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
	
		// Out-of-range LevelNum values skip every case, so pausing outside levels 1 to 60 has no
		// effect.
		switch(ALl_refernce.LevelNum)
		{
			// Only level 1 logs here. The log follows the controller call.
			case 1:
				Level1_Game.InstanceLevel1_1.Action_Pause_IN_Game ();
			   	Debug.Log ("Pause called" );
			break;
		   
			case 2:
				Level2_Game.InstanceLevel1_2.Action_Pause_IN_Game();
			break; 
		  
		     case 3:
			        Level3_Game.InstanceLevel1_3.Action_Pause_IN_Game();
			     break;
			 		 
			  case 4:
			        Level4_Game.InstanceLevel1_4.Action_Pause_IN_Game();
			     break;
			  
			    case 5:
			        Level5_Game.InstanceLevel1_5.Action_Pause_IN_Game();
			     break;

			   // Worked case: LevelNum 6 calls Level6_Game.InstanceLevel1_6.Action_Pause_IN_Game.
			   case 6:
			         Level6_Game.InstanceLevel1_6.Action_Pause_IN_Game();
			     break;
			  		 
			    case 7:
			         Level7_Game.InstanceLevel1_7.Action_Pause_IN_Game();
			     break;
  
			    case 8:
			         Level8_Game.InstanceLevel1_8.Action_Pause_IN_Game();
			     break;
	
			    case 9:
			         Level9_Game.InstanceLevel1_9.Action_Pause_IN_Game();
			     break;
			  
			   case 10:
			         Level10_Game.InstanceLevel1_10.Action_Pause_IN_Game();
			     break;

			case 11:
			         Level11_Game.InstanceLevel1_11.Action_Pause_IN_Game();
			     break;
			  
			   case 12:
			         Level12_Game.InstanceLevel1_12.Action_Pause_IN_Game();
			     break;
			  
			   case 13:
			         Level13_Game.InstanceLevel1_13.Action_Pause_IN_Game();
			     break;
			  
			   case 14:
			        Level14_Game.InstanceLevel1_14.Action_Pause_IN_Game();
			     break;
			  
			   case 15:
			        Level15_Game.InstanceLevel1_15.Action_Pause_IN_Game();
			     break;
			  
			  case 16:
			        Level16_Game.InstanceLevel1_16.Action_Pause_IN_Game();
			     break;
			  
			  case 17:
			        Level17_Game.InstanceLevel1_17.Action_Pause_IN_Game();
			     break;
			  
			   case 18:
			       Level18_Game.InstanceLevel1_18.Action_Pause_IN_Game();
			     break;
			  
			   case 19:
			       Level19_Game.InstanceLevel1_19.Action_Pause_IN_Game();
			     break;
			  
			  // Worked case: LevelNum 20 pauses Level20_Game.InstanceLevel1_20.
			  case 20:
			       Level20_Game.InstanceLevel1_20.Action_Pause_IN_Game();
			     break;
			  
			    case 21:
			        Level21_Game.InstanceLevel1_21.Action_Pause_IN_Game();
			     break;
			  
			   case 22:
			       Level22_Game.InstanceLevel1_22.Action_Pause_IN_Game();
			     break;
			  
			    case 23:
			      Level23_Game.InstanceLevel1_23.Action_Pause_IN_Game();
			     break;
			  
			    case 24:
			      Level24_Game.InstanceLevel1_24.Action_Pause_IN_Game();
			     break;
			  
			    case 25:
			      Level25_Game.InstanceLevel1_25.Action_Pause_IN_Game();
			     break;
			  
			   case 26:
			     Level26_Game.InstanceLevel1_26.Action_Pause_IN_Game();
			     break;
			  
			   case 27:
			     Level27_Game.InstanceLevel1_27.Action_Pause_IN_Game();
			     break;
			  
			   case 28:
			    Level28_Game.InstanceLevel1_28.Action_Pause_IN_Game();
			     break;
			  
			   case 29:
			    Level29_Game.InstanceLevel1_29.Action_Pause_IN_Game();
			     break;
			  
			   case 30:
			    Level30_Game.InstanceLevel1_30.Action_Pause_IN_Game();
			     break;
			  
			   // Second set: 31 − 30 = 1, so this calls
			   // Level1_Game2.InstanceLevel2_1.Action_Pause_IN_Game.
			   case 31:
			    Level1_Game2.InstanceLevel2_1.Action_Pause_IN_Game();
			     break;
			  
			   case 32:
			    Level2_Game2.InstanceLevel2_2.Action_Pause_IN_Game();
			     break;
			  
			  case 33:
			    Level3_Game2.InstanceLevel2_3.Action_Pause_IN_Game();
			     break;
			  
			  case 34:
			      Level4_Game2.InstanceLevel2_4.Action_Pause_IN_Game();
			     break;
			  
			   case 35:
			      Level5_Game2.InstanceLevel2_5.Action_Pause_IN_Game();
			     break;
			  
			   case 36:
			      Level6_Game2.InstanceLevel2_6.Action_Pause_IN_Game();
			     break;
			  
			    case 37:
			      Level7_Game2.InstanceLevel2_7.Action_Pause_IN_Game();
			     break;
			  
			   case 38:
			      Level8_Game2.InstanceLevel2_8.Action_Pause_IN_Game();
			     break;
			  
			    case 39:
			      Level9_Game2.InstanceLevel2_9.Action_Pause_IN_Game();
			     break;
			  
			    case 40:
			      Level10_Game2.InstanceLevel2_10.Action_Pause_IN_Game();
			     break;
			  
			 case 41:
			      Level11_Game2.InstanceLevel2_11.Action_Pause_IN_Game();
			     break;
			  
			   case 42:
			      Level12_Game2.InstanceLevel2_12.Action_Pause_IN_Game();
			     break;
			  
			    case 43:
			      Level13_Game2.InstanceLevel2_13.Action_Pause_IN_Game();
			     break;
			  
			   case 44:
			      Level14_Game2.InstanceLevel2_14.Action_Pause_IN_Game();
			     break;
			  
			   // Worked case: LevelNum 45 pauses Level15_Game2.InstanceLevel2_15.
			   case 45:
			      Level15_Game2.InstanceLevel2_15.Action_Pause_IN_Game();
			     break;
			  
			 case 46:
			      Level16_Game2.InstanceLevel2_16.Action_Pause_IN_Game();
			     break;
			  
			  case 47:
			      Level17_Game2.InstanceLevel2_17.Action_Pause_IN_Game();
			     break;
			  
			   case 48:
			      Level18_Game2.InstanceLevel2_18.Action_Pause_IN_Game();
			     break;
			  
			    case 49:
			      Level19_Game2.InstanceLevel2_19.Action_Pause_IN_Game();
			     break;
			  
			   case 50:
			      Level20_Game2.InstanceLevel2_20.Action_Pause_IN_Game();
			     break;
			  
			    case 51:
			      Level21_Game2.InstanceLevel2_21.Action_Pause_IN_Game();
			     break;
			  
			   case 52:
			      Level22_Game2.InstanceLevel2_22.Action_Pause_IN_Game();
			     break; 
			 
			 case 53:
			      Level23_Game2.InstanceLevel2_23.Action_Pause_IN_Game();
			     break;
			  
			   case 54:
			      Level24_Game2.InstanceLevel2_24.Action_Pause_IN_Game();
			     break;
			  
			 case 55:
			      Level25_Game2.InstanceLevel2_25.Action_Pause_IN_Game();
			     break;
			  
			   case 56:
			      Level26_Game2.InstanceLevel2_26.Action_Pause_IN_Game();
			     break;
			  
			 case 57:
			      Level27_Game2.InstanceLevel2_27.Action_Pause_IN_Game();
			     break;
			  
			 case 58:
			      Level28_Game2.InstanceLevel2_28.Action_Pause_IN_Game();
			     break;
			  
			 case 59:
			      Level29_Game2.InstanceLevel2_29.Action_Pause_IN_Game();
			     break;
			  
			 // Upper bound: 60 − 30 = 30, which gives Level30_Game2.InstanceLevel2_30.
			 case 60:
			      Level30_Game2.InstanceLevel2_30.Action_Pause_IN_Game();
			     break;
		
		}
	}
		
	
	
	/// <summary>
	/// Resets the current level through its own reset method. This dispatcher differs from the
	/// other five: the method name carries the global level number, while the class and instance
	/// still use the per-set number.
	/// </summary>
	public void  Action_Resetter()
	{
		
		// Same class selection as the other switches, and the same no-op for values outside 1 to
		// 60.
		switch(ALl_refernce.LevelNum)
		{
			// The method suffix equals LevelNum, so 1 calls Reset_level_1 on
			// Level1_Game.InstanceLevel1_1.
			case 1:
				Level1_Game.InstanceLevel1_1.Reset_level_1 ();
				// Logged only for level 1, after the reset call returns.
				Debug.Log ("Reset called" );
			
				break;
			case 2:
				Level2_Game.InstanceLevel1_2.Reset_level_2();
			break;
			
			case 3:
			      Level3_Game.InstanceLevel1_3.Reset_level_3();
			break;
			
			case 4:
			     Level4_Game.InstanceLevel1_4.Reset_level_4();
			break;
			
			case 5:
			       Level5_Game.InstanceLevel1_5.Reset_level_5();
			break;
			
			// Worked case: LevelNum 6 calls Level6_Game.InstanceLevel1_6.Reset_level_6. In the
			// first set, all three numbers match.
			case 6:
			        Level6_Game.InstanceLevel1_6.Reset_level_6();
			break;
			
			case 7:
			        Level7_Game.InstanceLevel1_7.Reset_level_7();
			break;
			
			case 8:
			        Level8_Game.InstanceLevel1_8.Reset_level_8();
			break;
			
			case 9:
			        Level9_Game.InstanceLevel1_9.Reset_level_9();
			break;
			
			case 10:
			          Level10_Game.InstanceLevel1_10.Reset_level_10();
			break;
			
			case 11:
			        Level11_Game.InstanceLevel1_11.Reset_level_11();
			break;
			
			case 12:
			         Level12_Game.InstanceLevel1_12.Reset_level_12();
			break;
			
			case 13:
			         Level13_Game.InstanceLevel1_13.Reset_level_13();
			break;
			
			case 14:
			        Level14_Game.InstanceLevel1_14.Reset_level_14();
			break;
			
			case 15:
			         Level15_Game.InstanceLevel1_15.Reset_level_15();
			break;
			
			case 16:
			         Level16_Game.InstanceLevel1_16.Reset_level_16();
			break;
			
			case 17:
			         Level17_Game.InstanceLevel1_17.Reset_level_17();
			break;
			
			case 18:
			       Level18_Game.InstanceLevel1_18.Reset_level_18();
			break;
			
			case 19:
			      Level19_Game.InstanceLevel1_19.Reset_level_19();
			break;
			
			// Worked case: LevelNum 20 calls Level20_Game.InstanceLevel1_20.Reset_level_20.
			case 20:
			       Level20_Game.InstanceLevel1_20.Reset_level_20();
			break;
			
			case 21:
			       Level21_Game.InstanceLevel1_21.Reset_level_21();
			break;
			
			case 22:
			      Level22_Game.InstanceLevel1_22.Reset_level_22();
			break;
			
			case 23:
			       Level23_Game.InstanceLevel1_23.Reset_level_23();
			break;
			
			case 24:
			      Level24_Game.InstanceLevel1_24.Reset_level_24();
			break;
			
			case 25:
			        Level25_Game.InstanceLevel1_25.Reset_level_25();
			break;
			
			case 26:
			        Level26_Game.InstanceLevel1_26.Reset_level_26();
			break;
			
			case 27:
			       Level27_Game.InstanceLevel1_27.Reset_level_27();
			break;
			
			case 28:
			        Level28_Game.InstanceLevel1_28.Reset_level_28();
			break;
			
			case 29:
			       Level29_Game.InstanceLevel1_29.Reset_level_29();
			break;
			
			// 30 is the last case where the class, instance and method numbers all match.
			case 30:
			       Level30_Game.InstanceLevel1_30.Reset_level_30();
			break;
			
			// From here the numbers split: 31 calls Level1_Game2.InstanceLevel2_1.Reset_level_31.
			// The class takes LevelNum − 30, and the method keeps LevelNum.
			case 31:
			     Level1_Game2.InstanceLevel2_1.Reset_level_31();
			break;
			
			case 32:
			       Level2_Game2.InstanceLevel2_2.Reset_level_32();
			break;
			
			case 33:
			       Level3_Game2.InstanceLevel2_3.Reset_level_33();
			break;
			
			case 34:
			     Level4_Game2.InstanceLevel2_4.Reset_level_34();
			break;
			
			case 35:
			     Level5_Game2.InstanceLevel2_5.Reset_level_35();
			break;
			
			case 36:
			     Level6_Game2.InstanceLevel2_6.Reset_level_36();
			break;
			
			case 37:
			     Level7_Game2.InstanceLevel2_7.Reset_level_37();
			break;
			
			case 38:
			     Level8_Game2.InstanceLevel2_8.Reset_level_38();
			break;
			
			case 39:
			     Level9_Game2.InstanceLevel2_9.Reset_level_39();
			break;
			
			case 40:
			       Level10_Game2.InstanceLevel2_10.Reset_level_40();
			break;
			
			case 41:
			     Level11_Game2.InstanceLevel2_11.Reset_level_41();
			break;
			
			case 42:
			      Level12_Game2.InstanceLevel2_12.Reset_level_42();
			break;
			
			case 43:
			      Level13_Game2.InstanceLevel2_13.Reset_level_43();
			break;
			
			case 44:
			      Level14_Game2.InstanceLevel2_14.Reset_level_44();
			break;
			
			// Worked case: LevelNum 45 calls Level15_Game2.InstanceLevel2_15.Reset_level_45, so 15
			// is in the class and 45 is in the method.
			case 45:
			      Level15_Game2.InstanceLevel2_15.Reset_level_45();
			break;
			
			case 46:
			      Level16_Game2.InstanceLevel2_16.Reset_level_46();
			break;
			
			case 47:
			     Level17_Game2.InstanceLevel2_17.Reset_level_47();
			break;
			
			case 48:
			     Level18_Game2.InstanceLevel2_18.Reset_level_48();
			break;
			
			case 49:
			     Level19_Game2.InstanceLevel2_19.Reset_level_49();
			break;
			
			case 50:
			      Level20_Game2.InstanceLevel2_20.Reset_level_50();
			break;
			
		   // Worked case: LevelNum 51 calls Level21_Game2.InstanceLevel2_21.Reset_level_51.
		   case 51:
			     Level21_Game2.InstanceLevel2_21.Reset_level_51();
			break;
			
			case 52:
			      Level22_Game2.InstanceLevel2_22.Reset_level_52();
			break;
			
			case 53:
			     Level23_Game2.InstanceLevel2_23.Reset_level_53();
			break;
			
			case 54:
			     Level24_Game2.InstanceLevel2_24.Reset_level_54();
			break;
			
			case 55:
			     Level25_Game2.InstanceLevel2_25.Reset_level_55();
			break;
			
			case 56:
			     Level26_Game2.InstanceLevel2_26.Reset_level_56();
			break;
			
			case 57:
			     Level27_Game2.InstanceLevel2_27.Reset_level_57();
			break;
			
			case 58:
			      Level28_Game2.InstanceLevel2_28.Reset_level_58();
			break;
			
			case 59:
			      Level29_Game2.InstanceLevel2_29.Reset_level_59();
			break;
			
			// Final case: LevelNum 60 calls Level30_Game2.InstanceLevel2_30.Reset_level_60. A new
			// level added to the other switches also needs a reset case here, using the global
			// number in the method name.
			case 60:
			     Level30_Game2.InstanceLevel2_30.Reset_level_60();
			break;

		}
	}
	
	 
}
