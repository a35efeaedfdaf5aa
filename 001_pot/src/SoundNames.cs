/*
 * Builds a list of the names of every sound-effect clip under Resources/sound/SE once, on first
 * use, and picks names from it by prefix.
 */
using UnityEngine;
using System.Collections.Generic;

// サウンド名のタブ
public class SoundNames
{
    public static List<string> se_name;

    // 静的コンストラクタ
    static SoundNames()
    {
        se_name = new List<string>();
        AudioClip[] a = Resources.LoadAll<AudioClip>("sound/SE/");
        
        foreach( AudioClip b in a){        
            se_name.Add( b.name);
        
        }
	}

	//ケースで選択
	public static	string	SE_Name(string kind){
		return SE_Name(kind,0);
	}

	/// <summary>
	/// Returns the cnt-th name, counting from 0 in load order, that starts with kind. An exact
	/// match ends the search even if cnt is not used up. With no match the first loaded name is
	/// returned, which needs at least one clip.
	/// </summary>
	public static	string	SE_Name(string kind,int cnt){
		foreach( string path in se_name ){
			if( path.StartsWith( kind, System.StringComparison.Ordinal ) ){
                if (cnt <= 0)
                {
                    return path;
                }
                else {
                    cnt--;

                }
			}
			if( path == kind ){
				return path;
			}
		}
		return se_name[0];
	}


}
