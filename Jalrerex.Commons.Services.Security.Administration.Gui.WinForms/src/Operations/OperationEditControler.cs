/*
 * Operation edit controller that adds no behavior to the base. The operation list passes its
 * factory as both the new and the edit factory, so this one form serves both.
 */
using System;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Framework.Gui;
using NHibernate.Validator.Engine;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Operations
{
    /// <summary>
    /// Alta y edición de una operación.
    /// </summary>
    public class OperationEditControler : EntityEditControler<Operation, Guid>
    {
        public OperationEditControler(OperationEditForm operationEditForm, ISessionManager sessionManager, ValidatorEngine validatorEngine)
            : base(operationEditForm, sessionManager, validatorEngine)
        {
        }
    }
}
