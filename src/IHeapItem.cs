/*
 * Comparable item that also stores its own index in a heap.
 */
using System;

public interface IHeapItem<T> : IComparable<T> {
	int HeapIndex {
		get;
		set;
	}
}
