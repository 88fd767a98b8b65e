namespace SelbeDor.Web.Sgml
{
	//
	//	Simple stack that grows larger as needed, but never shrinks.
	//
	internal class HWStack
	{
		private     object[]	items;			// the items in the stack
		private     int 		size;			// current size of the stack
		private     int 		count;			// number of items in the stack
		private     int 		growth;			// amount we grow by each time

        public HWStack(int growth)
        {
        }
        public int Count
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        public int Size
        {
            get
            {
                return 0;
            }
        }
        public object this[int i]
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        public object Pop()
        {
            return null;
        }
        public object Push()
        {
            return null;
        }
        public void RemoveAt(int i)
        {
        }
    }
 }
