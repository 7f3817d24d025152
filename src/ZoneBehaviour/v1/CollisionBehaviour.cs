using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Evvavo;

namespace ZoneBehaviour.v1
{
    /// <summary>
    /// Tracks wrappers inside this trigger zone, each with the list of its colliders that are
    /// inside.
    /// </summary>
    [RequireComponent(typeof(Collider))]
    public class CollisionBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Обработчик события коллизии с объектом-обёрткой
        /// </summary>
        /// <param name="wrapper">Обёртка, с которой имеем коллизию</param>
        public delegate void WrapperEventHandler(Wrapper wrapper);
        /// <summary>
        /// Событие срабатывает каждый физический кадр, пока объект-обёртка находится в зоне
        /// </summary>
        public event WrapperEventHandler OnCollisionStay = null;
        /// <summary>
        /// Событие срабатывает в момент столкновения с объектом-обёрткой (срабатывает в зоне)
        /// </summary>
        public event WrapperEventHandler OnCollisionEnter = null;
        /// <summary>
        /// Событие срабатывает в момент выхода из зоны
        /// </summary>
        public event WrapperEventHandler OnCollisionExit = null;

        /// <summary>
        /// Список столкнувшихся объектов-обёрток
        /// </summary>
        public List<Wrapper> Collided => _collidedWrappers.Keys.ToList();
        
        /// <summary>
        /// Fires exit for every tracked wrapper, then clears the dictionary. Unity calls OnDisable
        /// before OnDestroy on an enabled component, so OnDestroy then finds nothing and no exit
        /// fires twice.
        /// </summary>
        private void OnDisable()
        {
            foreach (var collided in _collidedWrappers)
            {
                OnCollisionExit?.Invoke(collided.Key);
            }
            
            _collidedWrappers.Clear();
        }
        
        private void OnDestroy()
        {
            foreach (var collided in _collidedWrappers)
            {
                OnCollisionExit?.Invoke(collided.Key);
            }
            
            _collidedWrappers.Clear();
        }
        
        /// <summary>
        /// Событие, срабатывающее в момент доставания объекта до триггера
        /// </summary>
        /// <param name="other">Доставшийся объект</param>
        private void OnTriggerEnter(Collider other)
        {
            var wrapper = other.gameObject.GetWrapper();
            
            // Colliders with no wrapper behind them are ignored.
            if (wrapper == null || wrapper.GetType() == typeof(NullWrapper))
            {
                return;
            }
            
            // Если объекта пока нет в списке столкнувшихся, то добавляем
            if (_collidedWrappers.ContainsKey(wrapper))
            {
                // Another collider of a wrapper already inside joins its list. OnCollisionEnter
                // fires only for the first one.
                _collidedWrappers[wrapper].Add(other);
            }
            else
            {
                _collidedWrappers.Add(wrapper, new List<Collider>{ other });
                OnCollisionEnter?.Invoke(wrapper);
            }
        }
        
        /// <summary>
        /// Событие, срабатывающее в момент выхода от триггера
        /// </summary>
        /// <param name="other">Вышедший объект</param>
        private void OnTriggerExit(Collider other)
        {
            var wrapper = other.gameObject.GetWrapper();
            
            if (wrapper.GetType() == (typeof(NullWrapper)))
            {
                return;
            }
            
            // Если объект есть в списке столкнувшихся, то удаляем
            if (!_collidedWrappers.ContainsKey(wrapper))
            {
                return;
            }
            
            // Only the collider is removed. The wrapper stays in the dictionary, even with an
            // empty list, until FixedUpdate drops it and raises the exit.
            _collidedWrappers[wrapper].Remove(other);
        }

        private void FixedUpdate()
        {
            if (_collidedWrappers.Count ==  0)
            {
                return;
            }
            
            // Цикл идёт с конца, так как при удалении коллизии объекта со списка списки сдвигаются при индексации
            for (var i = _collidedWrappers.Count - 1; i >= 0; i--)
            {
                var wrapper = _collidedWrappers.ElementAt(i);
                var wrapperKey = wrapper.Key;
                var colliders = _collidedWrappers[wrapperKey];

                if (colliders.Count > 0)
                {
                    // Цикл идёт с конца, так как при удалении коллизии объекта со списка списки сдвигаются при индексации
                    for (var j = colliders.Count - 1; j >= 0; j--)
                    {
                        // Если коллизия сломалась - удаляем
                        if (!colliders[j] || !colliders[j].enabled || !colliders[j].gameObject.activeInHierarchy)
                        {
                            colliders.Remove(colliders[j]);
                        }
                    }
                }

                // A wrapper is removed here once no collider is left, including lists emptied by
                // OnTriggerExit. OnCollisionExit therefore comes at the next physics step. A
                // wrapper with colliders left gets OnCollisionStay on every step.
                if (colliders.Count == 0)
                {
                    _collidedWrappers.Remove(wrapperKey);
                    OnCollisionExit?.Invoke(wrapperKey);
                }
                else
                {
                    OnCollisionStay?.Invoke(wrapperKey);
                }
            }
        }
        
        /// <summary>
        /// Список столкновений, которые входят в данную зону
        /// </summary>
        private readonly Dictionary<Wrapper, List<Collider>> _collidedWrappers = new Dictionary<Wrapper, List<Collider>>();
    }
}
