/*
 * Runs an action on each element of a sequence, doing nothing for a null sequence.
 */
namespace Gem2Go.Contracts.Extensions;

public static class EnumerableExtensions
{
    public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
    {
        if (enumerable == null)
        {
            return;
        }
        
        // Non-arrays are copied to an array first.
        foreach (var item in enumerable as T[] ?? enumerable.ToArray())
        {
            action?.Invoke(item);
        }
    }
}
