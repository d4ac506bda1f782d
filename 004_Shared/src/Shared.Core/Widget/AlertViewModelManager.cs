/*
 * Keeps one active AlertModel plus a queue of others and chooses between them by priority.
 * SetAlertModel either replaces the active model or, depending on IsPriorityLessThan, sends the
 * newcomer or the old active model to the queue. The queue is re-sorted on every insert, so its
 * first element is the next candidate. Remove promotes that first element when the active priority
 * is removed, and Clear and Deactive reset the state.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class AlertViewModelManager
    {
        private List<AlertModel> _list;

        public AlertModel Active { get; set; }

        public AlertModel SetAlertModel(AlertModel alertModel)
        {
            // A newcomer with the same priority as the active model replaces it outright instead
            // of being queued.
            if (Active == null || Equals(Active.Priority, alertModel.Priority))
            {
                Active = alertModel;
                return alertModel;
            }

            if (_list == null)
            {
                _list = new List<AlertModel>(1);
            }

            // When Active.IsPriorityLessThan is true for the newcomer, the newcomer waits in the
            // queue; otherwise the old active model is queued and the newcomer takes its place.
            if (Active.IsPriorityLessThan(alertModel))
            {
                Put(alertModel);
            }
            else
            {
                Put(Active);
                Active = alertModel;
            }

            return Active;
        }

        private void Put(AlertModel alertModel)
        {
            if (_list == null)
            {
                return;
            }

            _list.Add(alertModel);
            _list.Sort();
        }

        public void Deactive()
        {
            Active = null;
        }

        public AlertModel Get(System.Enum priority)
        {
            if (Active == null)
            {
                return null;
            }

            if (Equals(Active.Priority, priority))
            {
                return Active;
            }

            if (_list != null && _list.Count > 0)
            {
                return _list.Find(model => Equals(model.Priority, priority));
            }

            return null;
        }

        public AlertModel Remove(System.Enum priority)
        {
            // With no active model nothing is removed and null is returned, even if the queue
            // still holds entries.
            if (Active == null)
            {
                return null;
            }

            if (!Equals(Active.Priority, priority))
            {
                if (_list != null && _list.Count > 0)
                {
                    // Removing a priority that is not active drops only the first queued match,
                    // and the display stays on the current active model.
                    _list.Remove(_list.Find(model => Equals(model.Priority, priority)));
                }

                return Active;
            }

            if (_list != null && _list.Count > 0)
            {
                // The first queued model after sorting becomes active and is taken out of the
                // queue.
                Active = GetHightPriorityAlertModel();
                if (Active == null)
                {
                    return null;
                }

                _list.Remove(Active);
                return Active;
            }

            Active = null;
            return null;
        }

        public AlertModel GetActiveHightPriority()
        {
            if (Active != null)
            {
                return Active;
            }

            return GetHightPriorityAlertModel();
        }

        public AlertModel GetHightPriorityAlertModel()
        {
            if (_list == null || _list.Count == 0)
            {
                return null;
            }

            _list.Sort();
            return _list[0];
        }

        public void Clear()
        {
            _list?.Clear();
            _list = null;
            Active = null;
        }
    }
}
