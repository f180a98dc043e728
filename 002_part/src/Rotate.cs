[System.Serializable]
public class Rotate : UnityEngine.MonoBehaviour {
    public float rotationsPerMinute;

    public Rotate()
    {
        this.rotationsPerMinute = 10f;
    }

    /// <summary>
    /// Turns one degree about the local z axis every frame, so speed follows frame rate.
    /// </summary>
    public virtual void Update()
    {
        this.transform.Rotate((float)0, 0 * this.rotationsPerMinute * UnityEngine.Time.deltaTime, 1f);
    }

    public virtual void Main()
    {
    }
}
