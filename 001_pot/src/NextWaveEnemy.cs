/*
 * Shows the current and maximum wave numbers and a row of time points that light up as the wait
 * for the next wave progresses. Init records how many points exist. The timer is then fed either
 * directly through NextWaveTimer or by ClientTimePointUpdate adding the frame time, and
 * TimePointUpdate turns the elapsed fraction into a lit-point count.
 */
using UnityEngine;
using System.Collections.Generic;

public class NextWaveEnemy : MonoBehaviour
{
    [SerializeField]
    private headerNum maxWave;
    [SerializeField]
    private headerNum nowWave;
    [SerializeField]
    private List<SpriteRenderer> time_points;
    [SerializeField]
    private SpriteRenderer now_time_point;
    private float next_wave_timer;
    public float NextWaveTimer
    {
        set
        {
            next_wave_timer = value;
            this.TimePointUpdate(next_wave_timer);
        }
    }

    private int max_point = 0;
    private int point_count = 0;
    private int PointCount
    {
        get
        {
            return point_count;
        }
        set
        {
            point_count = value;
            // Does nothing when either renderer reference is missing; otherwise it disables every
            // point, then enables the first point_count of them in list order.
            if (now_time_point == null || time_points == null)
            {
                return;
            }
            foreach (SpriteRenderer my in time_points)
            {
                my.enabled = false;
            }
            int i = 1;
            foreach (SpriteRenderer my in time_points)
            {
                if (i > point_count)
                {
                    break;
                }
                my.enabled = true;
                i++;
            }
        }
    }

    public bool PointShow
    {
        set
        {
            if (now_time_point == null)
            {
                return;
            }
            now_time_point.enabled = value;
        }
    }

    private float maxTime = 3.0f;
    public float MaxTime { set { maxTime = value; } }


    public void CountReset(float max_time)
    {
        // Resets the elapsed time without redrawing, so the lit points stay until the next update.
        next_wave_timer = 0.0f;
        maxTime = max_time;
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void Init(int max)
    {
        if (maxWave != null)
        {
            maxWave.setValue(max);
        }
        if (nowWave != null)
        {
            nowWave.setValue(0);
        }
        if (time_points == null)
        {
            return;
        }
        // Before this runs, max_point is 0 and every update lights no points. The marker is moved
        // to the first point, which expects the list to hold at least one entry.
        max_point = time_points.Count;
        if (now_time_point != null)
        {
            now_time_point.transform.localPosition = time_points[0].transform.localPosition;
        }
    }

    public void NowWaveChange(int num)
    {
        if (nowWave != null)
        {
            nowWave.setValue(num);
        }
    }

    public void MaxWaveChange(int num)
    {
        if (maxWave != null)
        {
            maxWave.setValue(num);
        }
    }

    public void ClientTimePointUpdate()
    {
        next_wave_timer += Time.deltaTime;
        this.TimePointUpdate(next_wave_timer);
    }

    public void TimePointUpdate(float time)
    {
        // At or past maxTime the method returns without change, so the last lit count stays shown.
        // Example: 4 points, maxTime 3 and time 1.5 give a fraction of 0.5, a step of 0.2 and 2
        // lit points.
        if (time >= maxTime)
        {
            return;
        }
        float per_time = time / maxTime;
        float point_time = 1.0f / (max_point + 1);
        int num = (int)(per_time / point_time);
        PointCount = num;
    }
}
