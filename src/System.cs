namespace Startron
{
    /// <summary>
    /// System class.
    /// </summary>
    class System
    {
        public string name;
        public short type;

        public int x;
        public int y;

        /// <summary>
        /// Indices into GameState.systems of the linked neighbours; -1 means no link.
        /// </summary>
        public int n;
        public int s;
        public int e;
        public int w;

        public Entity[] entities;

        /// <summary>
        /// System constructor.
        /// <param name="name">system name</param>
        /// <param name="type">system type</param>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        /// </summary>
        public System(string name, short type, int x, int y)
        {
            this.name = name;
            this.type = type;
            this.x = x;
            this.y = y;

            // All links start empty; CosmosGenerator fills them.
            n = s = e = w = -1;
        }
    }
}
