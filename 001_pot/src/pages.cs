/*
 * Creates a centred row of page_point marks. When page is set, it unmarks the old page's mark and
 * marks the new one, so init must run first.
 */
using UnityEngine;

public class pages : MonoBehaviour {
	
	[SerializeField]
	private GameObject pageMarkPrefab;

	private page_point[] points;

	private int _page = 0;
    private int _page_max = 1;

	/*! ページ位置 */
    public int page
    {
        get
        {
			return _page;
        }

        set
        {
            if (_page_max > 0)
            {
	            // Both indexes wrap by the count, so with 3 pages, setting 4 marks the second mark
	            // while _page keeps 4.
	            points[_page % _page_max].isMarked = false;
	            points[value % _page_max].isMarked = true;
	        }
            _page = value;
        }
    }
	
	//! ページの初期セットアップ
	/*!
 		@param	枚数
	*/
	public void init( int page_max)
	{
		_page_max = page_max;
		points = new page_point[ page_max  ];
		
		Vector3 pos	= Vector3.zero;
		// Marks sit 2 apart around 0, so 3 pages give x -2, 0 and 2.
		pos.x = -(((page_max - 1) * 2f)/2f);
		for( int i = 0 ; i < page_max ; i++ )
		{
			GameObject go = Instantiate( pageMarkPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			go.transform.parent = transform;
			go.transform.localPosition = pos;

			points[ i ] = go.GetComponent< page_point >();

			pos.x += 2f;
		}
	}
}
