/*
 * Loads a text file from the data folder into nowS, shifts each character by the key's character
 * sum to encode or decode it, and saves nowS back; context-menu methods run each step on the
 * fields.
 */
using UnityEngine;
using System.IO;

public class ZFiled : MonoBehaviour {

	public string readPathName;
	public string writePathName;
	public string nowS;
	public string keychain;

	[ContextMenu("Read")]
	public void Read()
	{
		nowS = Read (readPathName);
	}

	[ContextMenu("Write")]
	public void Write()
	{
		Write (writePathName,nowS);
	}

	[ContextMenu("Encryption")]
	public void Encryption()
	{
		nowS = Encryption (nowS,keychain);
	}

	[ContextMenu("Decryption")]
	public void Decryption()
	{
		nowS = Decryption (nowS,keychain);
	}

	public static string Read(string PathName)
	{
		string reS = string.Empty;
		

		// The path is plain concatenation onto Application.dataPath, and line breaks are dropped,
		// so lines come back joined.
		StreamReader Reader = new StreamReader(Application.dataPath+PathName); 
		while(!Reader.EndOfStream)
		{
			string nowOneL = Reader.ReadLine();
			reS += nowOneL; 
		}
		Reader.Close ();
		
		return reS;
	}

	public static void Write(string PathName,string WriteBody)
	{
		StreamWriter Writer;
		// CreateText replaces any existing file, and WriteLine adds a trailing newline after the
		// body.
		Writer = File.CreateText(Application.dataPath+PathName);
		
		Writer.WriteLine(WriteBody);
		Writer.Close();
	}

	public static string Encryption(string Body,string KeyChain)
	{
		
		
		char[] nowChars = Body.ToCharArray ();
		char[] cs = new char[nowChars.Length];
		char[] KeyChainChars = KeyChain.ToCharArray ();
		int[] newAllInt = new int[nowChars.Length];
		
		
		// Each char is raised by the sum of all key chars, e.g. key "ab" (97+98=195) turns 'A'
		// (65) into 260; the char cast wraps values past 65535.
		for(int i = 0;i<nowChars.Length;i++)
		{
			
			newAllInt[i] = nowChars[i];
			for(int j = 0;j<KeyChainChars.Length;j++)
			{
				newAllInt[i]+=KeyChainChars[j];
			}
		}
		for(int i =0;i<nowChars.Length;i++)
		{
			cs[i] = (char)newAllInt[i];
		}
		
		string newS = new string (cs);
		return newS; 
		
	}
	public static string Decryption(string Body,string KeyChain)
	{
		
		char[] nowChars = Body.ToCharArray ();
		char[] cs = new char[nowChars.Length];
		char[] KeyChainChars = KeyChain.ToCharArray ();
		int[] newAllInt = new int[nowChars.Length];
		
		
		// Subtracts the same key sum, which undoes Encryption when the same key is used.
		for(int i = 0;i<nowChars.Length;i++)
		{
			
			newAllInt[i] = nowChars[i];
			for(int j = 0;j<KeyChainChars.Length;j++)
			{
				newAllInt[i]-=KeyChainChars[j];
			}
		}
		for(int i =0;i<nowChars.Length;i++)
		{
			cs[i] = (char)newAllInt[i];
		}
		
		string newS = new string (cs);
		return newS; 
		
		
	}
}
