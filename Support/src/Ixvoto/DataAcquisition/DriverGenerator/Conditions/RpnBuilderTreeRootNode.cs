namespace Ixvoto.DataAcquisition.DriverGenerator.Conditions
{
   /// <summary>
   /// A node for a cascading tree that translates the InFix notation for an RPN (Reverse Polish Notation) one
   /// </summary>
   public class RpnBuilderTreeRootNode : RpnBuilderTreeNode
   {
      /// <summary>
      /// Class constructor
      /// </summary>
      public RpnBuilderTreeRootNode()
         : base(null)
      {
         // The root takes the highest possible priority and exactly one child, the whole
         // expression. It emits no RPN item of its own.
         Priority = int.MaxValue;
         NumberOfSons = 1;
         RpnItem = null;
      }
   }
}
