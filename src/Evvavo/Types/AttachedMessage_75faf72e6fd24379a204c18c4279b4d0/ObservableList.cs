/*
 * Keeps a private copy of the last list passed to Update and raises Changed only when a new list
 * differs from it in length or in any element, compared with object.Equals. A null list counts as
 * empty. The copy is refreshed element by element, so later edits to the caller's list are noticed
 * only on the next Update.
 */
using System;
using System.Collections.Generic;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    public class ObservableList<T>
    {
        public event Action Changed;

        private readonly List<T> _cached;
        
        public ObservableList()
        {
            _cached = new List<T>();
        }

        public void Update(List<T> list)
        {
            if (list == null)
            {
                if (_cached.Count > 0)
                {
                    _cached.Clear();
                    Changed?.Invoke();
                }
                
                return;
            }
            
            var count = list.Count;
            // A different length is a change without checking elements; e.g. cached [1,2] and new
            // [1,2,3] copy and fire at once.
            if (count != _cached.Count)
            {
                list.CopyToList(_cached);
                Changed?.Invoke();
                return;
            }

            var changed = false;
            for (var i = 0; i < count; i++)
            {
                if (Equals(list[i], _cached[i])) continue;
                
                changed = true;
                break;
            }

            if(!changed)
            {
                return;
            }
            
            list.CopyToList(_cached);
            Changed?.Invoke();
        }
    }
    
    public static class ListExtensions
    {
        /// <summary>
        /// Clears the target before reading the source, so passing the same list as both leaves it
        /// empty.
        /// </summary>
        public static void CopyToList<T>(this IList<T> source, IList<T> target)
        {
            target.Clear();
            var count = source.Count;
            for (var i = 0; i < count; i++)
            {
                target.Add(source[i]);
            }
        }
    }
}
