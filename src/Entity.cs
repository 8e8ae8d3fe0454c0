namespace Startron
{
    /// <summary>
    /// Entity class.
    /// </summary>
    class Entity
    {
        public string name;
        public short type;
        public int distance;
        public int angle;
        public int x;
        public int y;
        public byte[,] map;

        /// <summary>
        /// Entity constructor.
        /// <param name="name">entity name</param>
        /// <param name="type">entity type</param>
        /// <param name="distance">distance from x, y</param>
        /// <param name="angle">angle of distance</param>
        /// </summary>
        public Entity(string name, short type, int distance, int angle)
        {
            this.name = name;
            this.type = type;
            this.distance = distance;
            this.angle = angle;

            switch (type)
            {
                case Constant.ENTITY_TYPE_ROCK:
                    map = new byte[64, 32];
                    break;
                case Constant.ENTITY_TYPE_MOON:
                    map = new byte[128, 32];
                    break;
                case Constant.ENTITY_TYPE_PLANET:
                    map = new byte[256, 64];
                    break;
                case Constant.ENTITY_TYPE_STATION:
                    map = new byte[32, 16];
                    break;
            }
        }
    }
}
