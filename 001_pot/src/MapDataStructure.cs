/*
 * Scans a ResMap's cell array to find the treasure cell and the enemy start cells, and maps a cell
 * index to a row offset. init stores the map and runs PosSetting. Width, height and cell data are
 * read live from the map's Attribute.
 */
using System.Collections.Generic;

public class MapDataStructure
{
    public int treasurePos;
    public List<int> enemyStartPos = new List<int>();
    public Calrivio.ResMap res_map;

    public void init (Calrivio.ResMap res_map)
    {
        this.res_map = res_map;

        PosSetting ();
    }

    /// <summary>
    /// データ情報
    /// </summary>
    /// <value>The map.</value>
    uint[] map { get { return res_map.Attribute.Data; } }
    public int height { get { return (int)res_map.Attribute.Height; } }
    public int width { get { return (int)res_map.Attribute.Width; } }

    /// <summary>
    /// 初期の座標位置算出
    /// </summary>
    public void PosSetting ()
    {
        int mapsize = map.Length;
        for (int i = 0; i < mapsize; i++)
        {
            // The low byte of each cell holds its type. When several treasure cells exist the last
            // index wins, and enemy indices are appended in scan order to a list that is not
            // cleared first.
            Types t = (Types)(map [i] & 0xFF);
            if (t == Types.TREASURE)
            {
                treasurePos = i;

            } else if (t == Types.ENEMY)
            {
                enemyStartPos.Add (i);
            }
        }

    }

    /// <summary>
    /// WidthHight
    /// </summary>
    /// <param name="num">Number.</param>
    public int CharaSizePosY (int num)
    {
        int int_y = 0;

        // Counts whole rows of three between index 4 and num: num 10 gives 2, num 0 gives -1, and
        // num 3 to 5 gives 0.
        int y = 4;      //警戒範囲の中心
        while (y / 3 != num / 3)
        {
            if (y / 3 > num / 3)
            {
                y -= 3;
                int_y += -1;
            } else if (y / 3 < num / 3)
            {
                y += 3;
                int_y += 1;

            }
        }

        return int_y;
    }
}
