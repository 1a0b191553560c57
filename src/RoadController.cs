using System.Linq;
using UnityEngine;

/// <summary>
/// Lays the road pieces ahead of the car, road_space_constant apart, and moves a piece the car has
/// passed to the front. Each piece laid places one parked pickup or obstacle of the pool on it.
/// </summary>
public class RoadController : MonoBehaviour
{
    public static RoadController Instance;
    public RoadElement[] roads;
    public GameElement[] pool;
    private float nextZ;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (GameManager.Instance.activeState != GameManager.State.GAME_PLAY)
            return;
        float carZ = LevelManager.Instance.currentplayer.transform.position.z;
        foreach (RoadElement road in roads)
        {
            if (!road.isActive || road.transform.position.z < carZ - road.road_space_constant)
                Lay(road);
        }
    }

    public void Reset()
    {
        nextZ = 0;
        foreach (GameElement element in pool)
            element.Deactivate();
        foreach (RoadElement road in roads)
            Lay(road);
    }

    private void Lay(RoadElement road)
    {
        road.Activate(new Vector3(0, 0, nextZ));
        nextZ += road.road_space_constant;

        GameElement[] parked = pool.Where(element => !element.isActive).ToArray();
        if (parked.Length > 0)
        {
            float limit = LevelManager.Instance.currentplayer.limit;
            parked[Random.Range(0, parked.Length)].Activate(new Vector3(Random.Range(-limit, limit), 0, road.transform.position.z));
        }
    }
}
