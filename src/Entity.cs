/*
 * Holds one object orbiting a star system: its name, type, orbit distance and angle, its position
 * and, for some types, a tile map. CosmosGenerator creates and fills it, SystemProcessing updates
 * its angle and position, and the rendering classes read it.
 */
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
        /// <summary>
        /// x and y start at 0 and are set from distance and angle by SystemProcessing on its
        /// movement ticks.
        /// </summary>
        public int x;
        public int y;
        /// <summary>
        /// Indexed [x, y] and holds tile values; null for any type outside the switch below.
        /// </summary>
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

            // Only rocks, moons, planets and stations get a map, and its size here must match the
            // sizes BodyRendering uses when drawing it.
            switch (type)
            {
                case Constant.ENTITY_TYPE_ROCK:
                    map = new byte[Constant.MAP_ROCKS_WIDTH, Constant.MAP_ROCKS_HEIGHT];
                    break;
                case Constant.ENTITY_TYPE_MOON:
                    map = new byte[Constant.MAP_MOON_WIDTH, Constant.MAP_MOON_HEIGHT];
                    break;
                case Constant.ENTITY_TYPE_PLANET:
                    map = new byte[Constant.MAP_PLANET_WIDTH, Constant.MAP_PLANET_HEIGHT];
                    break;
                case Constant.ENTITY_TYPE_STATION:
                    map = new byte[Constant.MAP_STATION_WIDTH, Constant.MAP_STATION_HEIGHT];
                    break;
            }
        }
    }
}
