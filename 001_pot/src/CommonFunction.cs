/*
 * Static helpers that convert between a linear cell index, grid x/y and world positions, on a map
 * whose size Init stores in shared static fields. Cells are numbered row by row, and world y runs
 * opposite to grid y, so conversions subtract from mapHeight. Init must run first, because a zero
 * mapWidth makes MapX and MapY divide by zero. The rest covers attribute weakness, frame timing
 * and queuing the leader's or support character's unit for loading.
 */
using UnityEngine;
using pot;

class CommonFunction{
	static public int mapWidth;
	static public int mapHeight;
    static public Vector2 revCharaPos;

    static public float screen_scale;

	static public void Init(int w, int h, Vector2 charaPos){
		mapWidth = w;
		mapHeight = h;
        revCharaPos = charaPos;

    }

	/// <summary>
	/// Row-major index: with width 10, (3,2) gives 23, and MapX(23) = 3 and MapY(23) = 2 reverse
	/// it.
	/// </summary>
	static public int MapPos(int x, int y){
		return x + y * mapWidth;
	}

	static public int MapX(int pos){
		return pos % mapWidth;
	}

	static public int MapY(int pos){
		return pos / mapWidth;
	}

    static public Vec2D MapXY(int pos)
    {
        return new Vec2D { x = MapX(pos), y = MapY(pos) };
    }

	/// <summary>
	/// zPos is not used, and the cast drops the Vector3's z; with width 10 and height 8, cell 23
	/// maps to (3, 6).
	/// </summary>
	static public Vector2 ObjPos(int num, int zPos){
		return (Vector2)new Vector3((float)(num % mapWidth    ) ,(float)(mapHeight - num / mapWidth));
	}

    static public Vector3 ObjPos(Vec2D pos, float zPos)
    {
        Debug.Log(mapHeight - pos.y);
        return new Vector3((float)(pos.x), (float)(mapHeight - pos.y), zPos);
    }

    static public Vector2 Point2ChangeObjPos(Calrivio.Point2 point)
    {
        return new Vector2
        {
            x = point.x ,
            y = mapHeight - point.y,
        };
    }

    static public Vector2 Point2ChangeObjPos(Vector2 point)
    {
        return new Vector2
        {
            x = point.x,
            y = mapHeight - point.y,
        };
    }

    /// <summary>
    /// Same mapping, but with a caller-given width and height instead of the static map size.
    /// </summary>
    static public Vector3 CreMapObjPos(int num, int zPos, int width, int height)
    {
        return new Vector3((float)(num % width), (float)(height - num / width), (float)zPos);
    }

    static public Vector2 ObjPos(int num, int width, int height)
    {
        return new Vector2((float)(num % width), (float)(height - num / width));
    }

	/// <summary>
	/// True for 0 through max - 1.
	/// </summary>
	static public bool ChkFiled(int num, int max){
		if(num < max && num > -1){
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Checks that moving length columns from basePos's column stays inside the row. With width 10
	/// and basePos 23 (column 3), length 6 lands on column 9 and passes, while length 7 lands on
	/// column 10 and fails.
	/// </summary>
	static public bool ChkRightLeftFiled(int basePos, int width, int length){
        if (length == 0)
        {
            return true;
        }
        if(basePos % width + length > -1 && basePos % width + length < width){
			return true;
		} else {
			return false;
		}
	}

	// 左右の場所チェック
	static public bool ChkRightAndLeftDirFiled(int basePos, int width , int targetPos){
		// iSub is the column difference; when basePos + iSub does not reach targetPos, the target
		// is on another row and the sign is flipped. With width 10 and base 23, target 25 gives 2;
		// target 35 also gives 2, but 25 ≠ 35, so it becomes -2 and column 1 is checked.
		int iSub = targetPos % width - basePos % width;
        if (basePos + iSub != targetPos){
			iSub *= -1;
		}
		return ChkRightLeftFiled(basePos ,width , iSub);
	}

	/// <summary>
	/// C# % keeps the sign, so a negative sum stays negative; 3 + 1 with 4 directions wraps to 0.
	/// </summary>
	static public int DirAdd(int add , int iDir, int dirNum){
		iDir += add;
		iDir %= dirNum;
		return iDir;
	}

	static public void Transparency(SpriteRenderer spriteRenderer , float a){
		spriteRenderer.color = new Color(spriteRenderer.color.r , spriteRenderer.color.g , spriteRenderer.color.b , a);
	}

	static public bool AttributeWeakCheck(CharaAttributeKind under, CharaAttributeKind attacker){
		if(WeakCheck(under) == attacker){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Fire is weak to Water, Water to Wood and Wood to Fire, while Light and Darkness are weak to
	/// each other; other attributes give _none_.
	/// </summary>
	static public CharaAttributeKind WeakCheck(CharaAttributeKind att){
		switch(att){
		case CharaAttributeKind.Fire:
			return CharaAttributeKind.Water;
		case CharaAttributeKind.Water:
            return CharaAttributeKind.Wood;
		case CharaAttributeKind.Wood:
            return CharaAttributeKind.Fire;
		case CharaAttributeKind.Light:
			return CharaAttributeKind.Darkness;
		case CharaAttributeKind.Darkness:
			return CharaAttributeKind.Light;
		}
		return CharaAttributeKind._none_;
	}

	/// <summary>
	/// Casting truncates toward zero; with height 8 and width 10, (3.7, 6.2) gives x 3, y 2 and
	/// index 23.
	/// </summary>
	static public void D3DChangeBox(out int x ,out int y ,Vector3 dir){
		x = (int)dir.x;
		y = mapHeight - (int)dir.y;
	}

	static public int D3DChangeBox(Vector3 dir){
		int x ,y;
		D3DChangeBox(out x ,out y ,dir);
		int num = x + y * mapWidth;
		return num;
	}

	// offset付きに対応
	static public void D3DChangeBox(out int x ,out int y ,Vector3 dir,float offsetX ,float offsetY){
		x = (int)(dir.x + offsetX);
		y = mapHeight - (int)(dir.y + offsetY);
        // A negative row is logged and clamped to 0.
        if (y < 0)
        {
            Debug.Log("致命的エラーｙが0以下");
            Debug.Log(y);
            y = 0;
        }
	}

	// offset付きに対応
	static public int D3DChangeBox(Vector3 dir,float offsetX ,float offsetY){
		int x ,y;
		D3DChangeBox(out x ,out y ,dir ,offsetX ,offsetY);
		int num = x + y * mapWidth;
		return num;
	}

	// チェックで使用する時間は、加算されたものが返ってくる
	static public bool TimeChk(ref float accumulateTime, float chkTime){
		accumulateTime += Time.deltaTime;
		if(accumulateTime < chkTime){
			return false;
		}
		return true;
	}

	public static int[] uintCastInt(uint[] uArray)
	{
		// Keeps only the low 8 bits of each value, so 300 becomes 44.
		int[] vec = new int[uArray.Length];
		
		for(int p = 0; p < uArray.Length; ++p)
		{
			//32bit整数からビット演算で下位8bitを取り出してintにキャスト
			vec[p] = (int)uArray[p] & 0x000000ff;
		}
		return vec;
	}

    static public int SupportCharaLoad() {
        int animeCharaId = 0;
        // Without support data for the user's attribute, the id of a fixed resource name is used;
        // the chosen unit is queued for loading and its id returned.
        if (MstData.LibrarySupportCharaData.Get(UsrData.Status.Zokusei) == null)
            {
            animeCharaId = MstData.ResNameToMstID ("a_hn_0007");
        } else {
            animeCharaId = MstData.LibrarySupportCharaData.Get(UsrData.Status.Zokusei).Id;
        }
        RuntimeData.requestLoadUnit(MstData.LibraryUnit.Get(animeCharaId));
        return animeCharaId;
    }

	static public int LeaderCharaLoad() {
        int animeCharaId = 0;
		UsrDeckData deck = UsrData.currentDeck;

		// Falls back to the same fixed resource when there is no deck or its first slot is empty.
		if (deck == null || deck.Units[0] == null){
			animeCharaId = MstData.ResNameToMstID ("a_hn_0007");
		} else {
			animeCharaId = deck.Units[0].MstID;
        }
        RuntimeData.requestLoadUnit(MstData.LibraryUnit.Get(animeCharaId));
        return animeCharaId;
    }

    static public float Abs(float f)
    {
        if(f < 0f)
        {
            f *= -1f;
        }
        return f;
    }
}
