/*
 * Manages the requisition catalog: it creates new requisitions, loads one by Guid or by Clave,
 * deletes one by Guid and decides whether deletion is allowed from its Status. It also builds
 * quotation drafts for a supplier and supply requests from a requisition, and checks whether a set
 * of requisitions can be grouped under a chosen grouping type. Quotation work reads and replaces
 * collections held in the shared datos object, so datos must be assigned before those methods run.
 * Each database method opens its own ComprasContext, so loaded entities are not shared between
 * calls.
 */
using Compras.Domain;
using Compras.Domain.Entities;
using Compras.Domain.Entities.Denormalized;
using Compras.Domain.Services;
using Compras.Domain.ViewModels;
using Compras.Seguridad;
using Controllers.Interfaces;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace Controllers.Catalogos
{
    public class RequisicionController : CatalogoController
    {
        /// <summary>
        /// Shared working data: CreaCotizacion reads its insumosEquivalentes map, and the
        /// parameterless CreaCotizaciones and CreaCotizacion replace its cotizacionesEditables;
        /// nothing in this class assigns it.
        /// </summary>
        public Datos datos;
        private DatosAgrupamiento _datosAgrupamiento;
        public BindingList<DetalleRequisicionAgrupada> allDetallesAgrupadas;
        public override void Delete(Guid guid)
        {
            // An empty Guid returns at once without opening a context.
            if (guid.Equals(Guid.Empty))
                return;
            // The entity is loaded and removed through the same context, which is required for
            // Remove to track it before SaveChanges deletes the row.
            ComprasContext comprasContext = new ComprasContext();
            // SingleOrDefault throws if more than one requisition shares the Guid.
            Requisicion source = comprasContext.Set<Requisicion>().SingleOrDefault(p => p.Guid == guid);
            comprasContext.Set<Requisicion>().Remove(source);
            comprasContext.SaveChanges();
        }

        public override string GetCatalogoName()
        {
            return "Requisiciones";
        }

        public override string GetAllItemsNames()
        {
            return "Requisiciones";
        }
        /// <summary>
        /// The getter creates the object with an empty requisiciones list on first read and raises
        /// no change notification; only the setter calls OnPropertyChanged, so bound views refresh
        /// only on assignment.
        /// </summary>
        public DatosAgrupamiento datosAgrupamiento
        {
            get
            {
                if (_datosAgrupamiento == null)
                {
                    _datosAgrupamiento = new DatosAgrupamiento();
                    _datosAgrupamiento.requisiciones = new BindingList<Requisicion>();
                }
                return _datosAgrupamiento;
            }
            set
            {
                _datosAgrupamiento = value;
                OnPropertyChanged("datosAgrupamiento");
            }

        }
        public override IEnumerable<ItemApplication> GetAllItems()
        {
            ComprasContext comprasContext = new ComprasContext();
            return null;
        }

        public override void BeforeDelete(ComprasContext comprasContext, ItemApplication itemApplication)
        {
        }
        private TipoAgrupado RestaTipo(TipoAgrupado tipo, TipoAgrupado tipoAgrupado)
        {
            return default(TipoAgrupado);
        }

        public RequisicionController()
        {
            alMenu = true;
            code = "7637";
            name = "Requisiciones";
            tabName = "Requisiciones";
            // Run is called last, so code, name, tabName and alMenu are already set when it
            // executes.
            Run();
        }

        public void CreaCotizaciones()
        {
            datos.cotizacionesEditables = new BindingList<Cotizacion>();
        }
        public List<Cotizacion> LeeCotizaciones(string clave)
        {
            return null;
        }

        public override string CanDelete(ItemApplication item)
        {
            if (item == null)
                return "Hay que seleccionar un registro";
            // The cast throws if the item is not a Requisicion, and the comparison is
            // case-sensitive against the same "NUEVA" literal that GetNewItem assigns. Returning
            // null means deletion is allowed; any string is the message to show.
            if (!((Requisicion)item).Status.Equals("NUEVA"))
                return "Solo se pueden borrar Requisiciones en estatus de nuevas";
            return null;
        }

        public override string SePuedeCancelar(ItemApplication itemApplication)
        {
            return null;
        }

        public override ItemApplication GetItem(Guid guid)
        {
            ComprasContext comprasContext = new ComprasContext();
            // Include loads proyecto and usuario in the same query; Single throws if no
            // requisition, or more than one, has the Guid.
            return comprasContext.Set<Requisicion>().Include(r => r.proyecto).Include(r => r.usuario).Single(r => r.Guid == guid);
            

        }
        public ItemApplication GetItem(string clave)
        {
            ComprasContext comprasContext = new ComprasContext();
            // Same lookup by Clave; Single throws when the key is missing or repeated.
            return comprasContext.Set<Requisicion>().Include(r => r.proyecto).Include(r => r.usuario).Single(r => r.Clave == clave);
        }

        public override bool RecalculaCatalogo()
        {
            return true;
        }

        public override void FillItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {
            
        }

        public override ItemViewModelBase GetItemViewModel()
        {
            return new RequisicionViewModel();
        
        }

        public override IAddEditController GetChildController()
        {
            return controllerRepository.GetController("DetalleDeRequisicion");
        }

        public override ItemApplication GetNewItem()
        {
            // Clave is the user's Nombre, an underscore, then day-month-year and 24-hour time to
            // the second, so two requisitions created by the same user in the same second get the
            // same Clave.
            return new Requisicion()
            {
                Fecha = DateTime.Now,
                Status = "NUEVA",
                usuario = Program.Usuario,
                Clave = string.Format("{0}_{1}", Program.Usuario.Nombre, DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"))
            };
        }

        public override ItemApplication GetItemWithDetalle(Guid guid)
        {
            return null; 
        }

        private Surtido GetSurtidoAnterior(Requisicion requisicion)
        {
            return null;
        }

        public Cotizacion CreaCotizacion(Requisicion requisicion, Proveedor proveedor)
        {
            Cotizacion cotizacion = new Cotizacion();
            cotizacion.Exclusividad = requisicion.Exclusividad;
            cotizacion.Clavereq = requisicion.Clave;
            cotizacion.TipoAgrupado = requisicion.TipoAgrupado;
            cotizacion.Proveedor = proveedor;
            cotizacion.Fecha = new DateTime?(DateTime.Now);
            cotizacion.Status = "PENDIENTE";
            cotizacion.Tipoorden = TipoProveedor.Material;
            BindingList<DetalleCotizacion> detalles = new BindingList<DetalleCotizacion>();
            // Intersect compares Insumo objects with Insumo's own equality, keeping the
            // requisition's insumos that the supplier also carries.
            IEnumerable<Insumo> insumosDelProveedor = requisicion.DetalleRequisicion.Select<DetalleRequisicion, Insumo>(d => d.Insumo).Intersect<Insumo>(proveedor.Insumos);
            // When the supplier carries none of them the method returns null instead of an empty
            // quotation, so callers must check for null.
            if (insumosDelProveedor.Count<Insumo>() == 0)
                return null;
            foreach (DetalleRequisicion detalle in requisicion.DetalleRequisicion)
            {
                Insumo equivalente;
                // TryGetValue leaves equivalente null when the insumo has no entry, and such lines
                // are skipped.
                datos.insumosEquivalentes.TryGetValue(detalle.Insumo, out equivalente);
                if (equivalente != null)
                {
                    // The match uses the equivalent's Code against the intersected insumos, not
                    // the original insumo itself; SingleOrDefault throws if two of them share a
                    // Code.
                    Insumo insumoCotizado = insumosDelProveedor.SingleOrDefault<Insumo>(x => string.Equals(x.Code, equivalente.Code));
                    if (insumoCotizado != null)
                        detalles.Add(new DetalleCotizacion()
                        {
                            Insumo = insumoCotizado,
                            Cantidad = detalle.Cantidadrequerida,
                            Unidad = detalle.Unidad,
                            Requisicion = detalle.Requisicion
                        });
                }
            }
            // The quotation can still end up with no lines: if the intersection is non-empty but
            // no line's equivalent Code is found in it, detalles stays empty.
            cotizacion.DetallesDeCotizacion = detalles;
            return cotizacion;
        }

        public void CreateDatos(List<Requisicion> requisiciones)
        {
        }
        public List<Cotizacion> CreaCotizaciones(Requisicion requisicion)
        {
            ComprasContext comprasContext = new ComprasContext();
            // ToList returns a new list, so adding or removing items in the result does not change
            // datos.cotizacionesEditables.
            return this.datos.cotizacionesEditables.ToList<Cotizacion>();
        }
        public void GuardaSurtido(Surtido surtido, Requisicion requisicion)
        {
        }

        public void GuardaSolicitudDeSurtido(SolicitudDeSurtido solicitudDeSurtido, Requisicion requisicion)
        {
            ComprasContext comprasContext = new ComprasContext();
        }
        

        public SolicitudDeSurtido CreaSolicitudDeSurtido(Requisicion requisicion)
        {
            ComprasContext comprasContext = new ComprasContext();
            SolicitudDeSurtido solicitudDeSurtido = new SolicitudDeSurtido();
            solicitudDeSurtido.Fecha = DateTime.Now;
            solicitudDeSurtido.Proyecto = requisicion.proyecto;
            solicitudDeSurtido.Status = StatusSolicitudDeSurtido.Nueva;
            // The Clave joins the requisition's Clave with the request's own timestamp in the same
            // day-month-year time format used for new requisitions.
            solicitudDeSurtido.Clave = string.Format("{0}_{1}", requisicion.Clave, solicitudDeSurtido.Fecha.ToString("dd-MM-yyyy HH:mm:ss"));
            return solicitudDeSurtido;
        }


        public void GuardaCotizaciones(List<Cotizacion> cotizaciones)
        {
            ComprasContext comprasContext = new ComprasContext();
        }

        private BindingList<DetalleRequisicionAgrupada> GetAgrupadoras(List<Requisicion> requisiciones)
        {
            return null;
        }

        private bool TodasNormales(List<Requisicion> requisiciones)
        {
            return false;
        }

        /// <summary>
        /// PorInsumo maps to AgrupadoPorInsumoConKardex, SinInsumo to AgrupadoSinInsumo, and any
        /// other selection to Normal.
        /// </summary>
        public TipoAgrupado GetTipoDeAgrupados(SeleccionTipoAgrupamiento seleccionTipoAgrupamiento)
        {
            switch (seleccionTipoAgrupamiento)
            {
                case SeleccionTipoAgrupamiento.PorInsumo:
                    return TipoAgrupado.AgrupadoPorInsumoConKardex;
                case SeleccionTipoAgrupamiento.SinInsumo:
                    return TipoAgrupado.AgrupadoSinInsumo;
                default:
                    return TipoAgrupado.Normal;
            }
        }

        /// <summary>
        /// Returns the message when any requisition already has a grouped line, or null when
        /// grouping may proceed.
        /// </summary>
        private string AlgunaAgrupadora(List<Requisicion> requisiciones)
        {
            if (AlgunaAgrupada(requisiciones))
                return "Una requisición no se puede re-agrupar";
            return null;
        }

        private bool AlgunaAgrupada(IEnumerable<Requisicion> requisiciones)
        {
            // A detail line with a non-null Agrupadoid counts as already grouped; one such line
            // anywhere in the set makes the whole set fail.
            return requisiciones.SelectMany<Requisicion, DetalleRequisicion>(p => p.DetalleRequisicion).Any<DetalleRequisicion>(p => p.Agrupadoid != null);
        }

        private bool AllOfType(IEnumerable<Requisicion> requisiciones, TipoAgrupado tipoAgrupado)
        {
            // All returns true for an empty sequence, so an empty set passes every type check.
            return requisiciones.All<Requisicion>(x => x.TipoAgrupado == tipoAgrupado);
        }

        /// <summary>
        /// The set must be uniform: for PorInsumo all Normal or all AgrupadoPorInsumoConKardex. For
        /// example, one Normal and one AgrupadoSinInsumo with PorInsumo gives false for both
        /// checks. Selections other than PorInsumo and SinInsumo always pass.
        /// </summary>
        private bool TiposValidos(IEnumerable<Requisicion> requisiciones, SeleccionTipoAgrupamiento seleccionTipoAgrupamiento)
        {
            if (seleccionTipoAgrupamiento == SeleccionTipoAgrupamiento.PorInsumo)
                return AllOfType(requisiciones, TipoAgrupado.Normal) || AllOfType(requisiciones, TipoAgrupado.AgrupadoPorInsumoConKardex);
            if (seleccionTipoAgrupamiento == SeleccionTipoAgrupamiento.SinInsumo)
                return AllOfType(requisiciones, TipoAgrupado.Normal) || AllOfType(requisiciones, TipoAgrupado.AgrupadoSinInsumo);
            return true;
        }

        public string CreaRequisicionAgrupada(Guid[] guids, SeleccionTipoAgrupamiento seleccionTipoAgrupamiento)
        {
            return null;
        }

        private TipoAgrupado GetTipoAgrupado(TipoAgrupado tipo, SeleccionTipoAgrupamiento seleccionTipoAgrupamiento)
        {
            // Same mapping as GetTipoDeAgrupados: PorInsumo and SinInsumo pick their grouped
            // types, everything else gives Normal.
            switch (seleccionTipoAgrupamiento)
            {
                case SeleccionTipoAgrupamiento.PorInsumo:
                    return TipoAgrupado.AgrupadoPorInsumoConKardex;
                case SeleccionTipoAgrupamiento.SinInsumo:
                    return TipoAgrupado.AgrupadoSinInsumo;
                default:
                    return TipoAgrupado.Normal;
            }
        }

        public OrdenDeCompra CreateOrdenDeCompra(Requisicion req)
        {
            return null;
        }

        public bool GuardaRequisicion()
        {
            return true;
        }

        public void CreaOrdenDeCompra()
        {
        }
        public void CreaCotizacion()
        {
            // Replaces the editable quotations with a new empty list, the same reset done by the
            // parameterless CreaCotizaciones; any bindings to the old list keep pointing at it.
            this.datos.cotizacionesEditables = new BindingList<Cotizacion>();
        }

        private Tuple<DetalleRequisicion, Insumo> DetalleConEquivalente(DetalleRequisicion detalleRequisicion)
        {
            return new Tuple<DetalleRequisicion,Insumo>(null,null);
        }
    }
}
