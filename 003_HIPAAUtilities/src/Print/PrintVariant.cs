/*
 * Base contract for an output target: call Initialize, then Print once per record, then Finish.
 * Stop sets StopFlag.
 */
namespace HIPAAUtilities.Print
{
    public abstract class PrintVariant
    {
        protected IPrintForm Form;
        protected bool StopFlag;

        public abstract bool Initialize();
        public abstract bool Print(IPrintForm form);

        public abstract void Finish();

        public virtual void Stop()
        {
            StopFlag = true;
        }
    }


}
