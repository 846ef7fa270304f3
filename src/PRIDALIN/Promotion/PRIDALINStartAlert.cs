/*
 * Runs a promotional pop-up. Show stores the AlertData and fills texts and colours through SetUp;
 * when promotional input is currently disabled, it enables that input on ThisCamera, activates the
 * object and slides CommonParent into view, and ads are hidden meanwhile. Close, and Action, which
 * also opens the data's URL, are ignored while a slide is running; otherwise they re-show ads and
 * the banner and slide the panel out before deactivating it. Start deactivates the object and
 * keeps it across scene loads, so it stays hidden until Show is called.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
using PRIDALIN.Ads;

namespace PRIDALIN
{
	namespace Promotion
	{
		public class PRIDALINStartAlert : PRIDALINSingleton<PRIDALINStartAlert> {
			public TextMesh Title, Message, No, Yes;
			public Renderer TitleRenderer, ButtonRenderer, MainBGRenderer;
			public float MaxMessageSize;
			public Transform CommonParent;
			public Camera ThisCamera;

		
		
			/// <summary>
			/// Awake sets this to the first instance, and any later copy destroys its own
			/// GameObject.
			/// </summary>
			public static PRIDALINStartAlert Instance;
		
		
		

			public bool DataLoaded = false;

		
			public PRIDALINPromotionElement AssignedElement;
		
			public AlertData alertdata;

			/// <summary>
			/// False while a slide animation runs; Close and Action return at once until it is true
			/// again.
			/// </summary>
			private bool CanInteract = true;
		
			bool isFirstTime = true;

			/// <summary>
			/// Editor-time helper that fills unassigned references by looking up fixed child names;
			/// all six text and renderer lookups run only when Title is null.
			/// </summary>
			void OnDrawGizmos()
			{
				if(ThisCamera == null)
					ThisCamera = transform.FindChild("Camera").GetComponent<Camera>();
		
				if(CommonParent == null)
					CommonParent = transform.FindChild("CommonParent");
		
				if(Title == null) {
					Title = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_Title_Text").GetComponent<TextMesh>();
					Message = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_Message").GetComponent<TextMesh>();
					No = transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_No_Btn").FindChild("Label_Text").GetComponent<TextMesh>();
					Yes = transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_Yes_Btn").FindChild("Label_Text").GetComponent<TextMesh>();
		
					TitleRenderer = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_UpperPanel").GetComponent<Renderer>();
					ButtonRenderer = transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_No_Btn").GetComponent<Renderer>();
					MainBGRenderer = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_BG").GetComponent<Renderer>();
				}
			}
		
			void Awake()
			{
				if (Instance == null) {
					Instance = this;
				} else if (Instance != this) {
					Destroy(gameObject);
				}
			}

		
		
			void Start ()
			{
				gameObject.SetActive(false);
				DontDestroyOnLoad(gameObject);
				PRIDALINHandling.MakeChildOfPRIDALIN(transform);
			}

			/// <summary>
			/// Starts CommonParent 35 units up and waits 0.5 s, then for 1 s moves it toward y 0 by
			/// deltaTime * 20 of the remaining gap each frame, which is about a third of the gap at
			/// 60 fps.
			/// </summary>
			IEnumerator AnimateToShow()
			{
				CanInteract = false;
				Vector3 StartPoint = new Vector3 (0,35,-1.651632f);
				CommonParent.localPosition = StartPoint;
				yield return new WaitForSeconds(.5f);

				float TimeStarted = Time.time;
				while(Time.time - TimeStarted < 1f) {
					CommonParent.localPosition = Vector3.Lerp(CommonParent.localPosition,new Vector3 (0,0,-1.651632f),Time.deltaTime * 20);
					yield return new WaitForEndOfFrame();
				}
				CanInteract = true;
			}

			public void Close()
			{
				if(!CanInteract)
					return;
				PRIDALINPromotion.Instance.DisablePromotionInteraction();
				PRIDALINAdmanager.Instance.ShowAds (true);
				PRIDALINAdmanager.Instance.ShowBannerAd ();
				StartCoroutine (AnimateToHide());
			}

			/// <summary>
			/// Closes the alert and then opens alertdata.url; both happen only when CanInteract is
			/// true on entry.
			/// </summary>
			public void Action()
			{
				if (!CanInteract)
					return;

				Close();
				Debug.Log("Alert yes :"+alertdata.url);
				Application.OpenURL(alertdata.url);
			}

			/// <summary>
			/// Unlike AnimateToShow, this measures its one-second window in real time rather than
			/// scaled time, and deactivates the object only after that window ends.
			/// </summary>
			IEnumerator AnimateToHide()
			{
				CanInteract = false;
				float TimeStarted = Time.realtimeSinceStartup;
				Vector3 StartPoint = new Vector3 (0,0,-1.651632f);
				Vector3 Target = new Vector3 (0,30,-1.651632f);
				CommonParent.localPosition = StartPoint;
				while(Time.realtimeSinceStartup - TimeStarted < 1f) {
					CommonParent.localPosition = Vector3.Lerp(CommonParent.localPosition,Target,Time.deltaTime * 20);
					yield return new WaitForEndOfFrame();
				}
				CanInteract = true;
				gameObject.SetActive(false);
			}

			public void SetUp(AlertData alertData)
			{
				Title.text = alertData.gameName;
				No.text = alertData.buttonNoText;
				Yes.text = alertData.buttonYesText;
				No.name = "PRIDALINStartAlert_No_Btn";
				Yes.name = "PRIDALINStartAlert_Yes_Btn";
				Debug.Log("Alert message : "+alertData.backGroundMessage);
				// Messages that are null or shorter than 4 characters use the built-in text;
				// otherwise a line break is added after each period, so "Fast. Fun." gains two
				// breaks.
				if(alertData.backGroundMessage == null || alertData.backGroundMessage.Length<4)
				{
					Message.text = "FREE for Limited Time!!\nDownload Now?";
				}
				else{try {
					Message.text =alertData.backGroundMessage.Replace(".",".\n");
				}
				catch{
					Message.text = "FREE for Limited Time!!\nDownload Now?";
				}
				}
				 
				try {
					Title.color = alertData.headerTextColor;
					Yes.color = No.color = alertData.buttonTextColor;
					// Setting sharedMaterial colours changes the material itself, so every
					// renderer that uses it changes too.
					TitleRenderer.sharedMaterial.color = alertData.headerColor;
					ButtonRenderer.sharedMaterial.color = alertData.buttonColor;
					MainBGRenderer.sharedMaterial.color = alertData.backGroundColor;
					Message.color = alertData.backGroundTextColor;
				}
				catch (System.Exception e) {
					print(e.Message+","+e.StackTrace);
					Title.color = Yes.color = No.color = Color.white;
					TitleRenderer.sharedMaterial.color = new Color(0,0,1,1);
					ButtonRenderer.sharedMaterial.color = new Color(0,0,1,1);

					MainBGRenderer.sharedMaterial.color = new Color(.8627451f,1,1,1);
					
				}

			}

			/// <summary>
			/// Whenever SetUp succeeds, ads are hidden even if the panel was not shown; any
			/// exception turns ads and the banner back on instead.
			/// </summary>
			public void Show(AlertData alertData)
			{
				try {
					alertdata = alertData;
					SetUp(alertData);
					if(PRIDALINPromotion.Instance.IsPromotionalInputDisabled)
					{
						PRIDALINPromotion.Instance.EnablePromotionalInteraction(ThisCamera);
						gameObject.SetActive(true);
						StartCoroutine(AnimateToShow());
					}
					PRIDALINAdmanager.Instance.ShowAds(false);
				}
				catch (System.Exception e) {
					Debug.Log(e.Message+","+e.StackTrace);
					PRIDALINAdmanager.Instance.ShowAds(true); 
					PRIDALINAdmanager.Instance.ShowBannerAd();
				}
				
			}
		
			/// <summary>
			/// Word-wraps a TextMesh by adding words one at a time and measuring the rendered
			/// width; when a word pushes the width past TextMaxLength, that word moves to a new
			/// line. The cut keeps the space before the word, so an overflowing "a bb" becomes "a
			/// ", a line break, then "bb".
			/// </summary>
			public void SetText(TextMesh txtMesh,float TextMaxLength) 
			{
				string message = txtMesh.text;
				string[] words = message.Split(new[] { ' ' });    
				string aLine = string.Empty; 
				for(int x=0;x<words.Length;x++) 
				{
					string word = words[x].Trim();
					if(x==0) 
					{
						aLine = words[0];
						message = aLine;
						txtMesh.text = message;
					}
					if(x>0) 
					{ 
						aLine = aLine + " " + word; 
						message = aLine;
						txtMesh.text = message;
					} 
					float TextWidth =txtMesh.GetComponent<Renderer>().bounds.size.x;
					if(TextWidth > TextMaxLength) 
					{   
						aLine = aLine.Substring(0,aLine.Length - word.Length);
						aLine = aLine + "\n" + word; 
						message = aLine;
						txtMesh.text = message;
					}     
				}
			}
		
		
		
			/// <summary>
			/// Skips the first character, such as '#', and reads three two-digit hex pairs; "#000"
			/// is special-cased to black, and alpha stays 1 from Color.white. For example,
			/// "#FF8000" gives r 1, g 128/255 ≈ 0.502 and b 0.
			/// </summary>
			private Color HexToColor(string Hex) 
			{
				Hex = Hex.Substring(1).ToUpper();
				if(Hex=="000")
					return new Color(0,0,0,1);
				string r = Hex.Substring(0,2);
				string g = Hex.Substring(2,2);
				string b = Hex.Substring(4,2);
				// Convert to a Unity color object
				Color color = Color.white;
				color.r = (HexToInt(r)/(float)255);
				color.g = (HexToInt(g)/(float)255);
				color.b = (HexToInt(b)/(float)255);
				return color;
			}
		
			private int HexToInt(string hex)
			{
				char a = hex[0];
				char b = hex[1];
				return (HexDigitToInt(a)*16)+HexDigitToInt(b);
			}
		
			/// <summary>
			/// Relies on the earlier ToUpper, since letters map by character code: 'A' is 65 + 10 -
			/// 65 = 10, up to 'F' = 15.
			/// </summary>
			private int HexDigitToInt(char hexChar)
			{
				if(char.IsDigit(hexChar))
				{return int.Parse(hexChar.ToString());}
				else
				{return hexChar+10-65;}
			}
		}
	}

}
