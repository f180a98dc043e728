[System.Serializable]
public class Rotate : UnityEngine.MonoBehaviour {
    public float rotationsPerMinute;

    public Rotate()
    {
        this.rotationsPerMinute = 10f;
    }

    /// <summary>
    /// Turns about the local z axis at rotationsPerMinute, 6 degrees a second for each.
    /// </summary>
    public virtual void Update()
    {
        this.transform.Rotate(0, 0, 6 * this.rotationsPerMinute * UnityEngine.Time.deltaTime);
    }
}
