/// <summary>
/// Holds one ray hit result: an index, a distance and a name.
/// </summary>
struct casthit
    {
        public int index;
        public float distance;
        public string name;
    }
