/*
 * Shared random helpers built on one System.Random seeded from the clock, which every method draws
 * from. Int treats both bounds as inclusive, and the Select overloads build on it to pick one
 * element, one matching element, or a shuffled subset of a given size.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public static class Randomizer
{
    public static Random globalRandomGenerator = NewRandomGenerator();

    public static T Select<T>(IList<T> container)
    {
        // An empty list gives default(T); otherwise Int's inclusive range covers indices 0 to
        // Count-1.
        if(container.Count == 0) return default(T);
        return container[Int(0, container.Count - 1)];
        
    }

    public delegate bool Filter<T>(T obj);

    private static T GetFirst<T>(IEnumerator<T> enumerator)
    {
        enumerator.MoveNext();
        return enumerator.Current;
    }

    public static T Select<T>(IList<T> container, Filter<T> filter)
    {
        T buf = default(T);
        int found = 0;
        foreach(T current in container)
        {
            if(filter(current))
            {
                // The first match is always kept; the n-th replaces it with probability 1/n, so
                // every match is picked alike.
                if(Int(1, ++found) == 1)
                {
                    buf = current;
                }
            }
        }
        return buf;
    }

    public static IEnumerable<T> Select<T>(IList<T> container, int count, Filter<T> filter)
    {
        List<T> buf = new List<T>();
        foreach(T current in container)
        {
            if(filter(current))
            {
                buf.Add(current);
            }
        }

        buf = ShuffleList<T>(buf);

        // A count at or above the number of matches returns all of them, shuffled.
        if(count < buf.Count)
            buf.RemoveRange(count, buf.Count - count);
        return buf;
    }

    public static IEnumerable<T> Select<T>(IList<T> container, int count)
    {
        List<T> buf = new List<T>();

        for(int i = 0; i < container.Count; i++)
        {
            buf.Add(container[i]);    
        }

        buf = ShuffleList<T>(buf);

        if(count < buf.Count)
            buf.RemoveRange(count, buf.Count - count);
        return buf;
    }

    private static List<T> ShuffleList<T>(IList<T> container)
    {
        List<T> buf = new List<T>();
        List<T> container_ = new List<T>(container);
        while(container_.Count != 0)
        {
            // Each pass moves a uniformly chosen remaining element to the result, so every order
            // is equally likely; the caller's list is copied first and left unchanged.
            int index = Int(0, container_.Count - 1);
            buf.Add(container_[index]);
            container_.RemoveAt(index);
        }
        return buf;
    }

    public static Random NewRandomGenerator()
    {
        // Reseeds the shared generator itself, so calling this changes the source for all later
        // draws.
        globalRandomGenerator = new Random((int) DateTime.Now.Ticks);
        return globalRandomGenerator;
    }

    public static int Int(int min, int max)
    {
        // Next excludes its upper bound, hence the +1: Int(1, 3) calls Next(1, 4) and yields 1, 2
        // or 3.
        return globalRandomGenerator.Next(min, max + 1);
    }

    public static float Float(float min, float max)
    {
        return (float) globalRandomGenerator.NextDouble() * (max - min) + min;
    }

    public static byte Byte(byte min, byte max)
    {
        return (byte) globalRandomGenerator.Next(min, max);
    }

    public static bool Bool()
    {
        return globalRandomGenerator.Next(2) > 0;
    }

}
