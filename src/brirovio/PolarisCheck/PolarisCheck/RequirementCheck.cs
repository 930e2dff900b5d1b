/*
 * Base type for each check: it stores a fixed description and leaves the evaluation and the
 * per-station flag to subclasses.
 */
using System;

namespace PolarisCheck
{
    public enum VerifErrorLevel
    {
        OK,
        Warn,
        Err

    }

    public abstract class RequirementCheck
    {
        private string _Description;
        public abstract VerifErrorLevel Check(int NbDebitsMagDay, int NbMags, TypePoste Type);

        /// <summary>
        /// True means the result does not depend on TypePoste, and MainWindow then calls Check once
        /// with Central.
        /// </summary>
        public abstract bool SameCheckForType();

        protected RequirementCheck(string Description)
        {
            _Description = Description;
        }

        public string Description
        {
            get { return _Description; }
        }
    }
}
