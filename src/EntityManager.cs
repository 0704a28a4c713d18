/*
 * Keeps a registry of game entities keyed by the number each returns from ID(); callers register,
 * look up and remove entities through the instance that Instance() creates on its first call and
 * reuses afterwards.
 */
using System.Collections.Generic;
using UnityEngine;


public class EntityManager
{
    private static EntityManager instance;
    Dictionary<int, BaseGameEntity> m_EntityMap = new Dictionary<int, BaseGameEntity>();

    public EntityManager() { }
    public BaseGameEntity GetEntityFromID(int ID)
    {
        // Scans every entry instead of doing a keyed lookup; null means no entity with that ID is
        // registered.
        foreach (var item in m_EntityMap)
        {
            if (item.Key == ID)
            {
                return item.Value;
            }
        }
        return null;
    }
    public void RemoveEntity(BaseGameEntity pEntity)
    {

        foreach (var item in m_EntityMap)
        {
            // Matches by reference, and the break right after Remove stops the loop from advancing
            // over the changed dictionary; an entity that is not in the map is ignored.
            if (item.Value == pEntity)
            {
                m_EntityMap.Remove(item.Key);
                break;
            }
        }
    }


    public void RegisterEntity(BaseGameEntity NewEntity)
    {
        // Dictionary.Add throws ArgumentException if an entity with the same ID is already
        // registered.
        m_EntityMap.Add(NewEntity.ID(), NewEntity);
    }
    public static EntityManager Instance()
    {
        if (instance == null)
        {
            instance = new EntityManager();
        }
        return instance;
    }

}

// 使用单件模式。也就是说， 在程序运行的任意时刻，EntityManager只有一个实例
