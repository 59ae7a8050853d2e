/*
 * Keeps one enemy in the scene, spawning a new one at this object's position under enemyk whenever
 * the last one is gone.
 */
using UnityEngine;

public class SceneController : MonoBehaviour
{
    [SerializeField]
    private GameObject enemy;
    private GameObject _enemy;
    public GameObject enemyk;
    // Start is called before the first frame update
    void Start()
    {

    }

    void Update()
    {
        if (_enemy == null)
        {
            _enemy = Instantiate(enemy);
            _enemy.transform.parent = enemyk.transform;
            _enemy.transform.position = transform.position;
            // Integer arguments select Unity's int overload, so the heading is a whole number from
            // 0 to 359.
            float rot = Random.Range(0, 360);
            _enemy.transform.Rotate(0, rot, 0);
        }
    }
}
