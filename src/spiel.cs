[System.Serializable]
public partial class spiel : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Static, so all instances share these; gameover starts false by default.
    /// </summary>
    public static bool gameover, leben, transmis;
    public static int colorcar, score;

    public spiel() {
    }

    /// <summary>
    /// Runs once before the type's first use, so transmis and leben start true.
    /// </summary>
    static spiel() {
        transmis = true;
        leben = true;
    }

    public virtual void Start() {
    }

    public virtual void Update() {
    }

    public virtual void Main() {
    }

}
