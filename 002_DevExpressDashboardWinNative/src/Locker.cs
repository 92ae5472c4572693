namespace DevExpress.DashboardWin.Native {
    /// <summary>
    /// Counts nested Lock calls; IsLocked stays true until each Lock has its Unlock.
    /// </summary>
    public class Locker {
        int lockCount;
        public bool IsLocked { get { return lockCount > 0; } }
        public void Lock() {
            lockCount++;
        }
        public void Unlock() {
            if(lockCount > 0)
                lockCount--;
        }
    }
}
