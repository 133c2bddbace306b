/*
 * Hands out DataObjects in order from a growing list. ReturnAllAllocatedObjects clears each
 * handed-out object and rewinds so they are reused, while Clear drops every instance.
 */
using System.Collections.Generic;

public class DataObjectPool
{
  List<DataObject> allocated;

  int allocatedCount;
  int allocatedIndex;

  public int AllocatedCount { get { return allocatedCount; } }

  public DataObjectPool( int startingSize = 0 )
  {
    allocatedCount = startingSize;
    allocated = new List<DataObject>( startingSize );
    for (int i= 0; i < startingSize; i++ ) allocated.Add( new DataObject() );
  }

  public DataObject GetNew()
  {
    // When every instance is in use, one new object is added, so the pool grows by one.
    if ( allocatedIndex == allocatedCount )
    {
      allocatedCount++;
      allocated.Add( new DataObject() );
    }
    return allocated[ allocatedIndex++ ];
  }

  public void ReturnAllAllocatedObjects()
  {
    for ( int i = allocatedIndex - 1; i >= 0; --i ) allocated[i].Clear();
    allocatedIndex = 0;
  }

  public void Clear()
  {
    allocatedIndex = 0;
    allocatedCount = 0;
    allocated.Clear();
  }

}
