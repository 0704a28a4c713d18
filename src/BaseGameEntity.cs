/// <summary>
/// An entity of the game as EntityManager keeps it: known by its ID, which is unique among the
/// registered ones. Who registers an entity makes it.
/// </summary>
public abstract class BaseGameEntity
{
    public abstract int ID();
}
