/*
 * Static bridge from Unity scripts to Java methods on the current Android activity. Every method
 * looks up UnityPlayer.currentActivity through JNI and calls a Java method by name. Each one only
 * works in an Android build whose activity defines a method with that exact name and with
 * parameter types matching the C# arguments. Apart from MoviePlay, the class and activity
 * references are opened in using blocks so their JNI references are released when the call
 * returns. The methods share no state and can be called in any order.
 */
using UnityEngine;

public class ZDK{

	/// <summary>
	/// Logs the ID and Show arguments before the call, so the request shows in the device log even
	/// if the Java call fails.
	/// </summary>
	public static void MoviePlay(string ID,string Show)
	{
		MonoBehaviour.print ("MoviePlay," + ID + "," + Show);
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

		jo.Call("ShowMovie",ID,Show);
	}

	public static void Purchase(string ID)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{			
				string[] allID = new string[]{
					"129901",
					"129902",
					"129903",
					"129904",
					"129905",
					"129906",
					"129907",
					"129908",
					"129909",
					"129910",
					"129911",
					"129912",
					"129913",
					"129914",
					"129915",
					"129916",
					"129917",
					"129918",
					"129919",
					"129920",
					"129921",
					"129922"
				};
				
				// Passes ID with a fixed second string argument, so the Java method must take two
				// strings.
				jo.Call("PayId",ID,"129920");
			}
		}
	}
	public static void StartPurchaseMM()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("StartPurchaseMM");
			}
		}
	}


	public static void PurchaseMM(string ID)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("MMPayId",ID);
			}
		}
	}

	/// <summary>
	/// The int ID is sent as a Java int, so the Java method must take three strings followed by an
	/// int.
	/// </summary>
	public static void PurchaseThree(string Name,string Py,string PId,int ID)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("PayThreeID",Name,Py,PId,ID);
			}
		}
	}
	public static void PurchaseWo(int  ID)
	{
		// A Guid string has 36 characters in the 8-4-4-4-12 hex pattern. The first 24 keep four
		// groups and their hyphens, and a fresh value is made on each call.
		string key = System.Guid.NewGuid().ToString().Substring(0,24);
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("UniPay",ID,key);
			}
		}
	}

	public static void PurchaseGfan(int ID)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("startGfanPay",ID);
			}
		}
	}


	public static void Show()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("Show");
			}
		}
	}

	/// <summary>
	/// Forwards APP_KEY, REDIRECT_URL, Message and texURL in that order, so the Java method must
	/// accept four strings.
	/// </summary>
	public static void StartSinaWeibo(string APP_KEY,string APP_SECRET,string REDIRECT_URL,string Message,string texURL)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("StartSinaWeibo",APP_KEY,REDIRECT_URL,Message,texURL);
			}
		}
	}
	public static void UpdateSinaMessage(string Message,string texURL)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("UpdateSinaMessage",Message,texURL);
			}
		}
	}

	public static void StartTencentWeibo(string APP_KEY,string APP_SECRET,string Message,string texURL)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// long.Parse runs before the Java call. An APP_KEY that is not a decimal integer
				// throws FormatException, one too large for a long throws OverflowException, and
				// null throws ArgumentNullException, and in each case the Java method is not
				// called.
				jo.Call("StartTencentWeibo",long.Parse(APP_KEY),APP_SECRET,Message,texURL);
			}
		}
	}
	public static void UpdateTencentMessage(string Message,string texURL)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("UpdateTencentMessage",Message,texURL);
			}
		}
	}

	public static void StartFaceBookWeibo(string APP_KEY,string APP_SECRET,string Message,string texURL)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// Sends both key and secret as strings, whereas StartTencentWeibo sends its key as
				// a long.
				jo.Call("StartFaceBook",APP_KEY,APP_SECRET,Message,texURL);
			}
		}
	}
	public static void UpdateFacebookMessage(string Message,string texURL)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("UpdateFacebookMessage",Message,texURL);
			}
		}
	}
	public static void AddAds(string DEV_ID)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("setupAds",DEV_ID);
			}
		}
	}

	/// <summary>
	/// Hands Name to the activity; no state is kept on the C# side.
	/// </summary>
	public static void SetCallBackObject(string Name)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("SetCallBackObject",Name);
			}
		}
	}

	/// <summary>
	/// The URL is forwarded unchanged and unchecked.
	/// </summary>
	public static void OpenURL(string URL)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("OpenURL",URL);
			}
		}
	}


	public static void StartTwitter()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("StartTwitter");
			}
		}
	}


	public static void ShareFaceBook()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("ShareFaceBook");
			}
		}
	}


}
