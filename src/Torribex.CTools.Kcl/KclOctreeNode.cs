/*
 * Holds a KCL collision octree as a tree of nodes, where a leaf stores zero-based plane indices.
 * In the file, each node is a 32-bit entry whose top bit marks a leaf and whose low 31 bits give
 * an offset from the start of the block holding that entry. A branch's offset leads to a block of
 * eight child entries, and a leaf's offset leads to a zero-terminated list of one-up plane
 * numbers. Write rebuilds this layout in two breadth-first passes: the first writes branch offsets
 * and leaf placeholders, and the second fills in leaf offsets while appending plane lists at the
 * end of the stream.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Torribex.CTools.Kcl
{
    /// <summary>
    /// Save and Write pass a percentage from 0 to 100 as value and a string from Program.GetString
    /// as userState.
    /// </summary>
    public delegate void ReportProgressDelegate(int value, object userState);

    public class KclOctreeNode : IDisposable
    {
        public bool _disposed;

        public Collection<KclOctreeNode> Nodes { get; private set; }
        public Collection<ushort> Data { get; private set; }

        /// <summary>
        /// A node counts as a leaf when it has no children, even if its Data is empty.
        /// </summary>
        public bool Leaf { get { return Nodes.Count == 0; } }
        /// <summary>
        /// These counters recurse over the whole subtree on every access. For example, a root with
        /// eight leaf children has LeafCount 8, BranchCount 1, NodeCount 9 and Depth 2.
        /// </summary>
        public int LeafCount
        {
            get
            {
                if (this.Leaf) { return 1; }
                else
                {
                    int leafs;
                    leafs = 0;
                    for (int i = 0; i < Nodes.Count; i++)
                    {
                        leafs += Nodes[i].LeafCount;
                    }
                    return leafs;
                }
            }
        }
        public int BranchCount
        {
            get
            {
                if (this.Leaf) { return 0; }
                else
                {
                    int branches;
                    branches = 1;
                    for (int i = 0; i < Nodes.Count; i++)
                    {
                        branches += Nodes[i].BranchCount;
                    }
                    return branches;
                }
            }
        }
        public int NodeCount
        {
            get
            {
                if (this.Leaf) { return 1; }
                else
                {
                    int total;
                    total = 1;
                    for (int i = 0; i < Nodes.Count; i++)
                    {
                        total += Nodes[i].NodeCount;
                    }
                    return total;
                }
            }
        }
        public int Depth
        {
            get
            {
                if (this.Leaf) { return 1; }
                else
                {
                    int max = 0;
                    for (int i = 0; i < Nodes.Count; i++)
                    {
                        max = Math.Max(max, Nodes[i].Depth);
                    }
                    return max + 1;
                }
            }
        }
        public int LargestLeaf
        {
            get
            {
                if (this.Leaf)
                {
                    return Data.Count;
                }
                else
                {
                    int max = 0;
                    for (int i = 0; i < Nodes.Count; i++)
                    {
                        max = Math.Max(max, this.Nodes[i].LargestLeaf);
                    }
                    return max;
                }
            }
        }

        /// <summary>
        /// Starts at depth 0, so the depth limit below counts branch levels from a top-level entry.
        /// </summary>
        public KclOctreeNode(EndianBinaryReader reader, long address)
            : this(reader, address, 0)
        {
        }

        private KclOctreeNode(EndianBinaryReader reader, long address, int depth)
        {
            long start;
            long jump;
            bool leaf;
            int offset;

            start = reader.BaseStream.Position;

            offset = reader.ReadInt32();
            leaf = offset < 0;
            offset &= int.MaxValue;

            Nodes = new Collection<KclOctreeNode>();
            Data = new Collection<ushort>();

            // For a branch, jump becomes the base address for its eight child entries; for a leaf,
            // it leads to the plane list.
            reader.BaseStream.Seek(jump = address + offset, SeekOrigin.Begin);

            if (leaf)
            {
                // Leaf offsets point two bytes before the plane list, which matches the -2 in
                // Write, so those two bytes are skipped.
                reader.BaseStream.Seek(2, SeekOrigin.Current);
                ushort plane;
                do
                {
                    // If the stream ends before a zero terminator, the list is rejected rather
                    // than read past the end.
                    if (reader.BaseStream.Position == reader.BaseStream.Length) { throw new InvalidDataException(); }
                    plane = reader.ReadUInt16();
                    if (plane != 0)
                    {
                        // Plane numbers are stored one-up so that zero can end the list; a stored
                        // 5 becomes index 4.
                        this.Data.Add((ushort)(plane - 1));
                    }
                }
                while (plane != 0);
            }
            else
            {
                // Each branch level halves a cube whose side is a power of two within the 32-bit coordinate range.
                if (depth >= 32) { throw new InvalidDataException(); }
                for (int i = 0; i < 8; i++)
                {
                    this.Nodes.Add(new KclOctreeNode(reader, jump, depth + 1));
                }
            }

            // Moves back to just after this node's own 4-byte entry. This lets a parent's loop
            // read its eight children, or the top-level loop read its entries, from consecutive
            // slots.
            reader.BaseStream.Seek(start + 4, SeekOrigin.Begin);
        }

        /// <summary>
        /// The current position becomes the base address for the top-level entries, which are read
        /// as nodes consecutive 4-byte slots.
        /// </summary>
        public KclOctreeNode(EndianBinaryReader reader, int nodes)
        {
            long address;
            address = reader.BaseStream.Position;

            Nodes = new Collection<KclOctreeNode>();
            Data = new Collection<ushort>();

            for (int i = 0; i < nodes; i++)
            {
                Nodes.Add(new KclOctreeNode(reader, address));
            }
        }

        public KclOctreeNode()
        {
            Nodes = new Collection<KclOctreeNode>();
            Data = new Collection<ushort>();
        }

        public void Write(ReportProgressDelegate progressHandler, EndianBinaryWriter writer)
        {
            long nextBlockAddress;
            long entryAddress;

            // Both addresses start at the top-level entry block, which is the current stream
            // position.
            nextBlockAddress = entryAddress = writer.BaseStream.Position;

            Queue<KclOctreeNode> queue;
            queue = new Queue<KclOctreeNode>();
            Queue<long> blockAddresses;
            blockAddresses = new Queue<long>();
            // Each queued node is paired with the address of the block that holds its entry, so
            // its offset can be made relative to that block.
            for (int i = 0; i < this.Nodes.Count; i++)
            {
                blockAddresses.Enqueue(nextBlockAddress);
                queue.Enqueue(Nodes[i]);
            }

            nextBlockAddress += this.Nodes.Count * 4;

            int progress;
            int total;
            progress = 0;
            total = this.Nodes.Count;

            // Entries are written back to back in queue order, and child blocks are allocated in
            // that same order. As a result, each computed block address matches where those
            // entries actually land.
            while (queue.Count > 0)
            {
                KclOctreeNode node;
                node = queue.Dequeue();
                if (node.Leaf)
                {
                    // The real leaf offset depends on where its plane list will go, so only a zero
                    // placeholder is written here.
                    writer.Write(0);
                    blockAddresses.Dequeue();
                }
                else
                {
                    // With eight top-level entries at 0, the first branch's children start at 32,
                    // giving an offset of 32; the next branch gets 64. Each block takes 4 * 8
                    // bytes, matching the eight children each branch has.
                    writer.Write((int)(nextBlockAddress - blockAddresses.Dequeue()));

                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        queue.Enqueue(node.Nodes[i]);
                        blockAddresses.Enqueue(nextBlockAddress);
                        // The total grows with every enqueued child, so progress runs over all
                        // nodes. The first pass reports 10 to 55 and the second 55 to 100.
                        total++;
                    }
                    nextBlockAddress += 4 * 8;
                }
                progress++;
                progressHandler(10 + 45 * progress / total, Program.GetString("ProgressWritingOctree"));
            }
            // The second pass replays the same breadth-first order from the first entry, so each
            // node returns to the same slot with the same block address.
            nextBlockAddress = entryAddress;
            writer.BaseStream.Seek(entryAddress, SeekOrigin.Begin);
            for (int i = 0; i < this.Nodes.Count; i++)
            {
                blockAddresses.Enqueue(nextBlockAddress);
                queue.Enqueue(Nodes[i]);
            }
            nextBlockAddress += this.Nodes.Count * 4;

            progress = 0;

            while (queue.Count > 0)
            {
                entryAddress = writer.BaseStream.Position;
                KclOctreeNode node;
                node = queue.Dequeue();
                if (node.Leaf)
                {
                    // With the block at 0 and the stream length at 100, this writes 0x80000000 |
                    // 98. The reader seeks to 98, skips 2 and finds the list at 100.
                    writer.Write((int)(0x80000000L | writer.BaseStream.Length - blockAddresses.Dequeue() - 2));
                    writer.BaseStream.Seek(0, SeekOrigin.End);
                    for (int i = 0; i < node.Data.Count; i++)
                    {
                        writer.Write((ushort)(node.Data[i] + 1));
                    }
                    writer.Write((ushort)0);
                    // Returns to the slot after this entry so the next queued node's entry is
                    // overwritten in place.
                    writer.BaseStream.Seek(entryAddress + 4, SeekOrigin.Begin);
                }
                else
                {
                    blockAddresses.Dequeue();
                    // Branch entries already hold their final offset from the first pass, so they
                    // are skipped.
                    writer.BaseStream.Seek(4, SeekOrigin.Current);

                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        queue.Enqueue(node.Nodes[i]);
                        blockAddresses.Enqueue(nextBlockAddress);
                    }
                    nextBlockAddress += 4 * 8;
                }
                progress++;
                progressHandler(55 + 45 * progress / total, Program.GetString("ProgressWritingOctree"));
            }
        }

        /// <summary>
        /// After disposal, Nodes and Data are null, so Leaf and the counters throw on this node; a
        /// second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                if (!Leaf)
                {
                    for (int i = 0; i < Nodes.Count; i++)
                    {
                        Nodes[i].Dispose();
                    }
                    Nodes.Clear();
                }
                else
                {
                    Data.Clear();
                }
                
                Nodes = null;
                Data = null;
                _disposed = true;
            }
        }
    }
}
