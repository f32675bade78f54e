/*
 * Tracks map runs in a current list that changes only inside ClearMapRuns, while AddMapRun and
 * RemoveMapRun just queue runs in staging lists. Each staging list has a bool flag: a caller
 * sleeps in 100 ms steps while it is set, then sets it, changes the list and clears it.
 * ClearMapRuns queues runs finished over two minutes ago, applies the removals, then moves the
 * queued additions across.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Wcf
{
    public class RunManager
    {
        IList<MapRun> _currentMaps;
        IList<MapRun> _addMaps;
        IList<MapRun> _removeMaps;

        bool _addMap;
        bool _isClearing;
        bool _removeMap;

        readonly object _addLock = new object();
        readonly object _removeLock = new object();

        public RunManager()
        {
            _currentMaps = new List<MapRun>();
            _addMaps = new List<MapRun>();
            _removeMaps = new List<MapRun>();
        }

        public void AddMapRun(MapRun run)
        {
            lock (_addLock)
            {
                while (_addMap)
                    Thread.Sleep(100);

                _addMap = true;
                _addMaps.Add(run);
                _addMap = false;
            }
        }

        public void RemoveMapRun(MapRun run)
        {
            lock (_removeLock)
            {
                while (_removeMap)
                    Thread.Sleep(100);

                _removeMap = true;
                _removeMaps.Add(run);
                _removeMap = false;
            }
        }

        private void ClearMapRuns()
        {
            if (_isClearing)
                return;
            else
                _isClearing
                    = true;

            lock (_removeLock)
            {
                while (_removeMap)
                    Thread.Sleep(100);

                _removeMap = true;
                foreach (var run in _currentMaps)
                    if (run.IsComplete)
                        if (run.RunCompleted.AddMinutes(2) < DateTime.Now)
                            _removeMaps.Add(run);

                foreach (var run in _removeMaps)
                    if (_currentMaps.Any(t => t.RunId == run.RunId))
                        _currentMaps.Remove(run);

                // A new list is swapped in after the loop, because changing a List while foreach walks
                // it throws.
                _removeMaps = new List<MapRun>();
                _removeMap = false;
            }

            lock (_addLock)
            {
                while (_addMap)
                    Thread.Sleep(100);

                _addMap = true;
                foreach (var map in _addMaps)
                    if (!map.IsComplete)
                        _currentMaps.Add(map);
                    else if (map.RunCompleted.AddMinutes(2) > DateTime.Now)
                        _currentMaps.Add(map);

                _addMaps = new List<MapRun>();
                _addMap = false;
            }

            _isClearing = false;
        }
    }
}
