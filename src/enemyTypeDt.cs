/*
 * Keeps a fixed table of integer triples in a Unity ScriptableObject, so code that holds one
 * instance can read the same numbers from it. Named constants in three families (St, Sp, Br) give
 * the values, and the single field enmTypeDt arranges them as 30 groups of 16 entries, each entry
 * holding three ints. The class has no methods, so callers index the array directly in the order
 * group, entry, slot. Because the field is public and its elements can be written, a change made
 * through one reference is seen by every other holder of the same instance.
 */
using UnityEngine;

/// <summary>
/// As a ScriptableObject, an instance is created by Unity, either as an asset or through
/// ScriptableObject.CreateInstance. Each instance runs the field initializer and so builds its own
/// array. Unity's serializer does not store multidimensional arrays, so the numbers always come
/// from the initializer below rather than from values saved in an asset or edited in the inspector.
/// To change the table, edit this source.
/// </summary>
public class enemyTypeDt : ScriptableObject {

    /// <summary>
    /// These are slot-0 values, the first number of each triple. Here they run from 18 to 88. St1
    /// (18) and St4 (32) fill most of the later entries of every group. The constants are
    /// compile-time values baked into the array literal, so editing one changes every cell that
    /// names it.
    /// </summary>
    private const int St1 = 18; private const int St2 = 24; private const int St3 = 28; private const int St4 = 32; private const int St5 = 48; private const int St6 = 65; private const int St7 = 88;
    /// <summary>
    /// These are the remaining slot-0 values. StBoss, at 144, is the largest slot-0 value and
    /// appears only as entry 0 of groups 11 and 12. StAbo2 (38) appears only at group 4, entry 1.
    /// StAbo3 (132) appears only at group 4, entry 4.
    /// </summary>
    private const int St8 = 100; private const int St9 = 115; private const int StA = 64; private const int StBoss = 144; private const int StAbo1 = 48; private const int StAbo2 = 38; private const int StAbo3 = 132;  
    /// <summary>
    /// These are slot-1 values, the second number of each triple. Sp1 to Sp5 rise from 55 to 130
    /// and Sp6 to Sp11 rise from 20 to 80, so the suffix does not give the order of the values; for
    /// example, Sp6 (20) is smaller than Sp1 (55). Sp1 fills the trailing entries of groups 0 to
    /// 17, and Sp9 (45) fills every trailing entry of groups 18 to 29.
    /// </summary>
    private const int Sp1 = 55;  private const int Sp2 = 65; private const int Sp3 = 88; private const int Sp4 = 110; private const int Sp5 = 130;   private const int Sp6 = 20; private const int Sp7 = 25; private const int Sp8 = 35; private const int Sp9 = 45; private const int Sp10 = 75; private const int Sp11 = 80;
    /// <summary>
    /// These are slot-2 values, the consecutive integers 0 to 5. In groups 0 to 17, entries 0 to 5
    /// take BrA to BrF in order, entries 6 to 8 take BrA, entries 9 to 13 run BrB to BrF again, and
    /// entries 14 and 15 take BrA. In groups 18 to 29, every entry takes BrA, so slot 2 is always 0
    /// there. Slot 2 never holds a value outside 0 to 5.
    /// </summary>
    private const int BrA = 0; private const int BrB = 1; private const int BrC = 2; private const int BrD = 3; private const int BrE = 4; private const int BrF = 5;

    /// <summary>
    /// Dimensions are [30,16,3]: 30 groups of 16 entries, each entry a triple of {St value, Sp
    /// value, Br value}. For example, enmTypeDt[4,1,0] is group 4, entry 1, slot 0, which is StAbo2
    /// = 38; [4,1,1] is Sp9 = 45, and [4,1,2] is BrB = 1. An index outside 0..29, 0..15 or 0..2
    /// throws IndexOutOfRangeException, and GetLength(0), GetLength(1) and GetLength(2) return 30,
    /// 16 and 3. Some groups repeat exactly: 0 and 9; 11 and 12; 19 and 26 to 29; and 20 and 25.
    /// </summary>
    public int[,,] enmTypeDt = new int[,,] {

        {
            {St1, Sp9, BrA} ,  {St2, Sp1, BrB} ,  {St3, Sp2, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,
			{St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
       { 
            {St1, Sp9, BrA} ,  {St2, Sp9, BrB} ,  {St3, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,
			{St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
		{ 
            {St1, Sp10, BrA} ,  {St2, Sp10, BrB} ,  {St3, Sp11, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,
			{St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
		{ 
            {St2, Sp2, BrA} ,  {St3, Sp2, BrB} ,  {St4, Sp10, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,
			{St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
		{ 
            {St5, Sp8, BrA} ,  {StAbo2, Sp9, BrB} ,  {St6, Sp9, BrC} ,  {St7, Sp2, BrD} ,  {StAbo3, Sp6, BrE} ,  {St4, Sp1, BrF} ,
			{St4, Sp1, BrA} ,  {St4, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {St4, Sp2, BrA} ,  {St5, Sp3, BrB} ,  {St6, Sp10, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,
			{St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {St5, Sp7, BrA} ,  {St6, Sp1, BrB} ,  {St7, Sp1, BrC} ,  {St4, Sp1, BrD} ,  {St4, Sp1, BrE} ,  {St4, Sp1, BrF} ,
			{St4, Sp1, BrA} ,  {St4, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {St4, Sp1, BrA} ,  {St3, Sp10, BrB} ,  {St5, Sp3, BrC} ,  {St4, Sp1, BrD} ,  {St4, Sp1, BrE} ,  {St4, Sp1, BrF} ,
			{St4, Sp1, BrA} ,  {St4, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {St1, Sp1, BrA} ,  {St2, Sp2, BrB} ,  {St3, Sp3, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,
			{St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {St1, Sp9, BrA} ,  {St2, Sp1, BrB} ,  {St3, Sp2, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,
			{St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {St6, Sp1, BrA} ,  {St6, Sp2, BrB} ,  {St8, Sp2, BrC} ,  {St4, Sp1, BrD} ,  {St4, Sp1, BrE} ,  {St4, Sp1, BrF} ,
			{St4, Sp1, BrA} ,  {St4, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {StBoss, Sp2, BrA} ,   {St4, Sp1, BrB} ,   {St4, Sp1, BrC} ,  {St4, Sp1, BrD} ,  {St4, Sp1, BrE} ,  {St4, Sp1, BrF} ,
			{St4, Sp1, BrA} ,  {St4, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {StBoss, Sp2, BrA} ,   {St4, Sp1, BrB} ,   {St4, Sp1, BrC} ,  {St4, Sp1, BrD} ,  {St4, Sp1, BrE} ,  {St4, Sp1, BrF} ,
			{St4, Sp1, BrA} ,  {St4, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {St7, Sp9, BrA} ,   {St8, Sp8, BrB} ,   {St4, Sp1, BrC} ,  {St4, Sp1, BrD} ,  {St4, Sp1, BrE} ,  {St4, Sp1, BrF} ,
			{St4, Sp1, BrA} ,  {St4, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {St3, Sp2, BrA} ,   {St4, Sp2, BrB} ,   {St5, Sp2, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,
			{St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {St2, Sp9, BrA} ,   {St3, Sp9, BrB} ,   {St4, Sp9, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,
			{St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {St3, Sp4, BrA} ,   {St4, Sp4, BrB} ,   {St5, Sp5, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,
			{St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {St9, Sp6, BrA} ,   {St9, Sp7, BrB} ,   {St9, Sp8, BrC} ,  {St4, Sp1, BrD} ,  {St4, Sp1, BrE} ,  {St4, Sp1, BrF} ,
			{St4, Sp1, BrA} ,  {St4, Sp1, BrA} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrB} ,  {St1, Sp1, BrC} ,  {St1, Sp1, BrD} ,  {St1, Sp1, BrE} ,  {St1, Sp1, BrF} ,  {St1, Sp1, BrA} ,  {St1, Sp1, BrA} 
        },
        { 
            {StA, Sp9, BrA} ,   {St1, Sp9, BrA} ,   {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        },
        { 
            {St1, Sp9, BrA} ,   {St1, Sp9, BrA} ,   {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        },
        { 
            {StA, Sp9, BrA} ,   {StA, Sp9, BrA} ,   {StA, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        },
        { 
            {StA, Sp10, BrA} ,   {StA, Sp9, BrA} ,   {StA, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        },
        { 
            {StA, Sp3, BrA} ,   {StA, Sp9, BrA} ,   {StA, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        },
        { 
            {StA, Sp2, BrA} ,   {StA, Sp9, BrA} ,   {StA, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        },
        { 
            {StA, Sp11, BrA} ,   {StA, Sp9, BrA} ,   {StA, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        },
        { 
            {StA, Sp9, BrA} ,   {StA, Sp9, BrA} ,   {StA, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        },
        { 
            {St1, Sp9, BrA} ,   {St1, Sp9, BrA} ,   {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        },
        { 
            {St1, Sp9, BrA} ,   {St1, Sp9, BrA} ,   {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        },
        { 
            {St1, Sp9, BrA} ,   {St1, Sp9, BrA} ,   {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        },
        { 
            {St1, Sp9, BrA} ,   {St1, Sp9, BrA} ,   {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,
			{St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} ,  {St1, Sp9, BrA} 
        }
       
    };
}
