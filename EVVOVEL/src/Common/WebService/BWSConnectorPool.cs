/*
 * Keeps a single shared pool of 20 BWSConnector objects, all created when the pool is first built,
 * and hands them out by slot index. GetConnection leases the lowest free slot, first reclaiming
 * slots held longer than five minutes, and returns null when none is free. A holder gives its slot
 * back by passing the connector's PoolIndex to Free. Both calls lock usedPoolIndex, and the three
 * arrays are parallel, indexed by the same slot number.
 */
namespace EVVOVEL.Common.WebService
{
    using System;
    using Obmedor.Core;

    public class BWSConnectorPool
    {
        private const int MAXPOOLCOUNT = 20;

        private static BWSConnectorPool instance;

        private BWSConnector[] connections = new BWSConnector[MAXPOOLCOUNT];
        private string[] commands = new string[MAXPOOLCOUNT];
        /// <summary>
        /// True marks a leased slot. This array is also the lock object shared by GetConnection and
        /// Free.
        /// </summary>
        private bool[] usedPoolIndex = new bool[MAXPOOLCOUNT];

        private BWSConnectorPool()
        {
            for (int i = 0; i < MAXPOOLCOUNT; i++)
            {
                this.connections[i] = new BWSConnector();
                this.commands[i] = string.Empty;
            }
        }

        public static BWSConnectorPool GetInstance()
        {
            if (null == instance)
            {
                instance = new BWSConnectorPool();
            }

            return instance;
        }

        /// <summary>
        /// Runs inside GetConnection's lock, so a holder that never calls Free cannot keep a slot
        /// forever. Free takes the same lock again, which Monitor allows on the same thread.
        /// </summary>
        private void ReleaseHungConnectors()
        {
            for (int i = 0; i < MAXPOOLCOUNT; ++i)
            {
                if (true == this.usedPoolIndex[i])
                {
                    // Duration() makes the gap absolute, so a LeasedOn six minutes in the future
                    // also counts as hung.
                    TimeSpan ts = DateTime.Now.Subtract(this.connections[i].LeasedOn).Duration();
                    if (ts > new TimeSpan(0, 5, 0))
                    {
                        Logger.Warning("Freeing up BWSConnector id: " + i.ToString() +
                            " because of duration: " + ts.TotalMinutes.ToString() + " min.");
                        this.Free(i);
                    }
                }
            }
        }

        public BWSConnector GetConnection(string command)
        {
            // The same lock as Free, so two leases cannot take one slot.
            lock (this.usedPoolIndex)
            {
                int freeIndex = -1;

                this.ReleaseHungConnectors();

                // Takes the lowest free index, so slot 0 is reused first.
                for (int i = 0; i < MAXPOOLCOUNT; ++i)
                {
                    if (false == this.usedPoolIndex[i])
                    {
                        freeIndex = i;
                        break;
                    }
                }

                if (-1 == freeIndex)
                {
                    // dump the commands of all connectors
                    Logger.Warning("No free BWSConnector available. BWSConnector dump given below:");
                    for (int i = 0; i < MAXPOOLCOUNT; ++i)
                    {
                        Logger.Verbose("BWSConnector id: " + i.ToString() + "  Command:" + this.commands[i]);
                    }

                    // Callers must handle null whenever all 20 slots are leased.
                    return null;
                }

                this.usedPoolIndex[freeIndex] = true;
                // Stamped so the holder can pass this index back to Free.
                this.connections[freeIndex].PoolIndex = freeIndex;
                this.commands[freeIndex] = command;

                Logger.Verbose(string.Format("BWSConnector id: {0}, pool: {1}, Command: {2}", freeIndex, this.GetAvailablePoolCount(), command));
                // Read by ReleaseHungConnectors for its five-minute check.
                this.connections[freeIndex].LeasedOn = DateTime.Now;

                return this.connections[freeIndex];
            }
        }

        /// <summary>
        /// An index outside 0 to 19 throws IndexOutOfRangeException. Freeing a slot that is already
        /// free just clears it again.
        /// </summary>
        public void Free(int index)
        {
            lock (this.usedPoolIndex)
            {
                this.usedPoolIndex[index] = false;
                this.commands[index] = string.Empty;
                this.connections[index].LeasedOn = DateTime.Now;
                Logger.Verbose(string.Format("BWSConnector freed id: {0}, pool: {1}", index, this.GetAvailablePoolCount()));
            }
        }

        /// <summary>
        /// Called only while the lock is held, so the logged count reflects the change just made.
        /// </summary>
        private int GetAvailablePoolCount()
        {
            int availCount = 0;
            for (int i = 0; i < MAXPOOLCOUNT; i++)
            {
                if (false == this.usedPoolIndex[i])
                {
                    availCount += 1;
                }
            }

            return availCount;
        }
    }
}
