using System;

namespace Startron
{
    /// <summary>
    /// SystemProcessing class.
    /// </summary>
    class SystemProcessing
    {
        /// <summary>
        /// Milliseconds between camera steps and position updates.
        /// </summary>
        private const int MOVEMENT_PROCESS_SPEED = 30;
        /// <summary>
        /// Milliseconds between orbit angle steps.
        /// </summary>
        private const int SYSTEM_PROCESS_SPEED = 1000;

        // State
        private static long lastMovementUpdate;
        private static long lastSystemUpdate;

        /// <summary>
        /// Processes the system state.
        /// <param name="mode">game mode</param>
        /// <param name="input">player input</param>
        /// <returns>next game mode</returns>
        /// </summary>
        public static short Process(short mode, Input input) 
        {
            // Up and down wrap around the list: up from 0 goes to the last entity, and down from
            // the last goes to 0. They are not under keyLock, so a held key keeps cycling.
            if (input.upKey)
            {
                if (GameState.inEntity > 0)
                {
                    GameState.inEntity--;
                }
                else
                {
                    GameState.inEntity = GameState.systems[GameState.inSystem].entities.Length - 1;
                }
            }

            if (input.downKey)
            {
                if (GameState.inEntity < GameState.systems[GameState.inSystem].entities.Length - 1)
                {
                    GameState.inEntity++;
                }
                else
                {
                    GameState.inEntity = 0;
                }
            }

            if (!GameState.keyLock)
            {
                if (input.oKey)
                {
                    GameState.view = Constant.VIEW_COSMOS;
                }

                // bodyAvailable comes from earlier movement ticks, so the body view opens only for
                // an entity the camera has already reached.
                if (GameState.bodyAvailable)
                {
                    if (input.iKey)
                    {
                        GameState.view = Constant.VIEW_BODY;
                    }
                }
            }

            // time processing
            long now = SystemUtil.GetMillis();
            if (now >= lastMovementUpdate + MOVEMENT_PROCESS_SPEED)
            {
                // A system can have no entities; then no camera step is made and the body view
                // stays closed.
                if (GameState.systems[GameState.inSystem].entities.Length != 0)
                {
                    // The camera stops anywhere within the entity's orbit size on each axis; e.g.
                    // for a station (size 1) at x 20 it stops once systemPosX is 19, 20 or 21.
                    // Unlike the cosmos view, x and y can both step in the same tick.
                    if (GameState.systemPosX < GameState.systems[GameState.inSystem].entities[GameState.inEntity].x - GetOrbitSize(GameState.systems[GameState.inSystem].entities[GameState.inEntity].type))
                    {
                        GameState.systemPosX++;
                    }
                    else if (GameState.systemPosX > GameState.systems[GameState.inSystem].entities[GameState.inEntity].x + GetOrbitSize(GameState.systems[GameState.inSystem].entities[GameState.inEntity].type))
                    {
                        GameState.systemPosX--;
                    }
                    
                    if (GameState.systemPosY < GameState.systems[GameState.inSystem].entities[GameState.inEntity].y - GetOrbitSize(GameState.systems[GameState.inSystem].entities[GameState.inEntity].type))
                    {
                        GameState.systemPosY++;
                    }
                    else if (GameState.systemPosY > GameState.systems[GameState.inSystem].entities[GameState.inEntity].y + GetOrbitSize(GameState.systems[GameState.inSystem].entities[GameState.inEntity].type))
                    {
                        GameState.systemPosY--;
                    }

                    // Positions are refreshed after the camera step, so that step used the
                    // positions from the previous tick; before the first refresh, x and y are
                    // still 0.
                    foreach (Entity entity in GameState.systems[GameState.inSystem].entities)
                    {
                        // x = sin(angle) * distance and y = -cos(angle) * distance * ASPECT_RATIO,
                        // both truncated. E.g. angle 0 at distance 10 gives (0, -10 *
                        // ASPECT_RATIO), straight up, and angle 90 gives (10, 0).
                        entity.x = (int)(Math.Sin(entity.angle * Constant.DEG_TO_RAD) * entity.distance);
                        entity.y = (int)((-Math.Cos(entity.angle * Constant.DEG_TO_RAD) * Constant.ASPECT_RATIO) * entity.distance);
                    }

                    // In range means within IN_RANGE_DISTANCE of the entity on both axes, which
                    // makes a square box rather than a circle.
                    if (GameState.systemPosX >= (GameState.systems[GameState.inSystem].entities[GameState.inEntity].x - Constant.IN_RANGE_DISTANCE) && GameState.systemPosX <= (GameState.systems[GameState.inSystem].entities[GameState.inEntity].x + Constant.IN_RANGE_DISTANCE) && GameState.systemPosY >= (GameState.systems[GameState.inSystem].entities[GameState.inEntity].y - Constant.IN_RANGE_DISTANCE) && GameState.systemPosY <= (GameState.systems[GameState.inSystem].entities[GameState.inEntity].y + Constant.IN_RANGE_DISTANCE))
                    {
                        switch (GameState.systems[GameState.inSystem].entities[GameState.inEntity].type)
                        {
                            // These are the four types that Entity gives a map and BodyRendering
                            // can draw.
                            case Constant.ENTITY_TYPE_ROCK:
                            case Constant.ENTITY_TYPE_MOON:
                            case Constant.ENTITY_TYPE_PLANET:
                            case Constant.ENTITY_TYPE_STATION:
                                GameState.bodyAvailable = true;
                                break;
                            default:
                                GameState.bodyAvailable = false;
                                break;
                        }
                    }
                    else
                    {
                        GameState.bodyAvailable = false;
                    }
                }
                else
                {
                    GameState.bodyAvailable = false;
                }

                lastMovementUpdate = now;
            }

            if (now >= lastSystemUpdate + SYSTEM_PROCESS_SPEED)
            {
                // Angles are never wrapped; sine and cosine repeat every 360 degrees, so positions
                // still cycle.
                foreach (Entity entity in GameState.systems[GameState.inSystem].entities)
                {
                    entity.angle++;
                }
                lastSystemUpdate = now;
            }

            return mode;
        }

        /// <summary>
        /// Gets orbit size.
        /// <param name="type">entity type</param>
        /// </summary>
        private static int GetOrbitSize(short type)
        {
            // Half-width of the band the camera stops in around each entity type; rocks, debris
            // and unknown types use 2.
            switch (type)
            {
                case Constant.ENTITY_TYPE_MOON:
                {
                    return Constant.MOON_RADIUS;
                }
                case Constant.ENTITY_TYPE_PLANET:
                {
                    return Constant.PLANET_RADIUS;
                }
                case Constant.ENTITY_TYPE_GAS_GIANT:
                {
                    return Constant.GAS_GIANT_RADIUS;
                }
                case Constant.ENTITY_TYPE_VESSEL:
                {
                    return 3;
                }
                case Constant.ENTITY_TYPE_STATION:
                {
                    return 1;
                }
                default:
                {
                    return 2;
                }
            }
        }
    }
}
