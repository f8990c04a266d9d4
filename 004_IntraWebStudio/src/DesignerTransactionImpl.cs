/*
 * Gives designer transactions a concrete type whose commit and cancel add nothing beyond the
 * DesignerTransaction base.
 */
using System.ComponentModel.Design;

namespace IntraWebStudio
{
    public class DesignerTransactionImpl : DesignerTransaction
    {
        public DesignerTransactionImpl(string descr) : base(descr)
        {
        }

        protected override void OnCancel()
        {
        }

        protected override void OnCommit()
        {
        }
    }
}
