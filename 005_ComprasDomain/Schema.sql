-- Esquema de ComprasContext (EF6 sobre SQLite): una tabla por entidad, columnas según el modelo.
-- Se aplica cuando la base es nueva (ComprasContext).
CREATE TABLE "Almacens" (
  "ItemId" uniqueidentifier NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Bancoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "Nombre" nvarchar(80),
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "CategoriaUnidads" (
  "ItemId" uniqueidentifier NOT NULL,
  "Categoria" nvarchar(80),
  "UnidadBase" nvarchar(25),
  "UnidadVista" nvarchar(25),
  "Estandar" bit NOT NULL,
  "Factor" decimal NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Comparativoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "Fecha" datetime NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Cotizacions" (
  "ItemId" uniqueidentifier NOT NULL,
  "ProyectoClave" nvarchar(20),
  "RequisicionId" uniqueidentifier NOT NULL,
  "RequisicionClave" nvarchar(20) NOT NULL,
  "Numero" int NOT NULL,
  "ProyectoId" uniqueidentifier NOT NULL,
  "Fecha" datetime NOT NULL,
  "PuntoLab" nvarchar(20),
  "ContactoVentas" nvarchar(20),
  "Observaciones" nvarchar,
  "Clasificacion" nvarchar(20),
  "Leida" bit NOT NULL,
  "ProveedorId" uniqueidentifier NOT NULL,
  "ProveedorClave" nvarchar(20) NOT NULL,
  "ImporteSurtido" decimal NOT NULL,
  "PorcentajeDeDescuentoGlobal" decimal NOT NULL,
  "DescuentoGlobal" decimal NOT NULL,
  "PorcentajeDeFlete" decimal NOT NULL,
  "Flete" decimal NOT NULL,
  "PorcentajeDeIva" decimal NOT NULL,
  "Iva" decimal NOT NULL,
  "FechaDeEntrega" datetime NOT NULL,
  "Status" int NOT NULL,
  "ResponsableDeProyecto" nvarchar(20),
  "ResponsableDeProyectoId" uniqueidentifier NOT NULL,
  "DireccionDeEntrega_Pais" nvarchar,
  "DireccionDeEntrega_CalleNumeroColonia" nvarchar,
  "DireccionDeEntrega_Estado" nvarchar,
  "DireccionDeEntrega_CodigoPostal" nvarchar,
  "SurtidaEnMultiplesSolicitudes" bit NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Requisicion_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleAlmacens" (
  "ItemId" uniqueidentifier NOT NULL,
  "RecursoId" uniqueidentifier NOT NULL,
  "RecursoClave" nvarchar(80),
  "UnidadDeManejo" nvarchar(80),
  "Familia" nvarchar(80),
  "Ordenado" decimal NOT NULL,
  "Solicitado" decimal NOT NULL,
  "Entradas" decimal NOT NULL,
  "Salidas" decimal NOT NULL,
  "TotalRequisitado" decimal NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Almacen_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleCategoriaUnidads" (
  "ItemId" uniqueidentifier NOT NULL,
  "Estandar" bit NOT NULL,
  "ValorOrigen" decimal NOT NULL,
  "ClaveOrigen" nvarchar,
  "CategoriaEquivalente" nvarchar(80),
  "Unidad" nvarchar,
  "ValorDeUso" decimal NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Categoria" nvarchar,
  "Discriminator" nvarchar(128) NOT NULL,
  "CategoriaUnidad_ItemId" uniqueidentifier,
  "Insumo_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleComparativoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleCotizacions" (
  "ItemId" uniqueidentifier NOT NULL,
  "Unidad" nvarchar(80),
  "ClaveDelInsumo" nvarchar(80),
  "RecursoId" uniqueidentifier NOT NULL,
  "Cantidad" decimal NOT NULL,
  "Precio" decimal NOT NULL,
  "Moneda" nvarchar(10),
  "TipoDeCambio" decimal NOT NULL,
  "PorcentajeDeDescuento" decimal NOT NULL,
  "FechaDeEntrega" datetime NOT NULL,
  "Estado" nvarchar(15),
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Cotizacion_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleDetalleComparativoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "Precio" decimal NOT NULL,
  "ClaveInsumo" nvarchar(80),
  "InsumoId" uniqueidentifier NOT NULL,
  "PorcDescuento" decimal NOT NULL,
  "CantidadOrdenada" decimal NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "DetalleComparativo_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleDevolucions" (
  "ItemId" uniqueidentifier NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Devolucion_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleFacturas" (
  "ItemId" uniqueidentifier NOT NULL,
  "ClaveOrdenDeCompra" nvarchar(80),
  "IdOrdenDeCompra" uniqueidentifier NOT NULL,
  "Importe" decimal NOT NULL,
  "Comentario" nvarchar(50),
  "Fecha" datetime NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Factura_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleFamilias" (
  "ItemId" uniqueidentifier NOT NULL,
  "Familia" nvarchar,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Proveedor_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleProveedors" (
  "ItemId" uniqueidentifier NOT NULL,
  "Unidad" nvarchar(80),
  "ClaveProducto" nvarchar(80),
  "Fecha" datetime NOT NULL,
  "Precio" decimal NOT NULL,
  "Descuento" decimal NOT NULL,
  "Moneda" nvarchar(80),
  "TipoDeCambio" decimal NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Proveedor_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleRequisicionAgrupadaRequisicions" (
  "DetalleRequisicionAgrupada_ItemId" uniqueidentifier NOT NULL,
  "Requisicion_ItemId" uniqueidentifier NOT NULL,
  PRIMARY KEY ("DetalleRequisicionAgrupada_ItemId", "Requisicion_ItemId")
);
CREATE TABLE "DetalleRequisicionAgrupadas" (
  "ItemId" uniqueidentifier NOT NULL,
  "RequisicionId" uniqueidentifier NOT NULL,
  "ProyectoId" uniqueidentifier NOT NULL,
  "ClaveProyecto" nvarchar(80),
  "ClaveRequisicion" nvarchar(80),
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleRequisicionCorporativas" (
  "ItemId" uniqueidentifier NOT NULL,
  "ClaveDelInsumo" nvarchar,
  "RecursoId" uniqueidentifier NOT NULL,
  "Requisitado" bit NOT NULL,
  "Categoria" nvarchar,
  "UnidadRequisitada" nvarchar,
  "UnidadDeManejo" nvarchar,
  "CantidadRequisitada" decimal NOT NULL,
  "CantidadDeManejo" decimal NOT NULL,
  "CantidadSurtida" decimal NOT NULL,
  "ProyectoClave" nvarchar,
  "ProyectoId" uniqueidentifier NOT NULL,
  "Estado" int NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Requisicion_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleRequisicions" (
  "ItemId" uniqueidentifier NOT NULL,
  "ClaveDelInsumo" nvarchar(80),
  "Requisitada" bit NOT NULL,
  "Agrupada" bit NOT NULL,
  "Ordenada" bit NOT NULL,
  "Cotizada" bit NOT NULL,
  "Categoria" nvarchar(80),
  "Estado" int NOT NULL,
  "UnidadRequisitada" nvarchar(80),
  "UnidadDeManejo" nvarchar(80),
  "InsumoId" uniqueidentifier NOT NULL,
  "CantidadRequisitada" decimal NOT NULL,
  "CantidadRequisitadaOriginal" decimal NOT NULL,
  "CantidadDeManejo" decimal NOT NULL,
  "CantidadValorizada" decimal NOT NULL,
  "CantidadRecibida" decimal NOT NULL,
  "CantidadSurtida" decimal NOT NULL,
  "CantidadOrdenada" decimal NOT NULL,
  "Familia" nvarchar(80),
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "CantidadSuministrada" decimal,
  "UnidadSuministrada" nvarchar,
  "Existencia" decimal,
  "Discriminator" nvarchar(128) NOT NULL,
  "Requisicion_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleRequisicionSolicitudDeSurtidoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "SolicitudDeSurtido_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleSolicitudDeSurtidoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "UnidadSolicitada" nvarchar(80),
  "ClaveDelInsumo" nvarchar(80),
  "RecursoId" uniqueidentifier NOT NULL,
  "RequisicionId" uniqueidentifier NOT NULL,
  "RequisicionClave" nvarchar(80),
  "AcumuladoAnterior" decimal NOT NULL,
  "CantidadOrdenada" decimal NOT NULL,
  "CantidadSurtida" decimal NOT NULL,
  "CantidadCancelada" decimal NOT NULL,
  "UnidadRequisitada" nvarchar(80),
  "CantidadSolicitada" decimal NOT NULL,
  "Importe" decimal NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "SolicitudDeSurtido_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetallesOrdenesDeCompra" (
  "ItemId" uniqueidentifier NOT NULL,
  "Unidad" nvarchar(80),
  "ClaveDelInsumo" nvarchar(80),
  "RecursoId" uniqueidentifier NOT NULL,
  "Cantidad" decimal NOT NULL,
  "CantidadDevuelta" decimal NOT NULL,
  "CantidadCancelada" decimal NOT NULL,
  "CantidadSolicitada" decimal NOT NULL,
  "Precio" decimal NOT NULL,
  "PorcentajeDeDescuento" decimal NOT NULL,
  "Moneda" nvarchar(10),
  "TipoDeCambio" decimal NOT NULL,
  "FechaDeEntrega" datetime NOT NULL,
  "Estado" nvarchar(15),
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "OrdenDeCompra_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleSurtidoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Surtido_ItemId" uniqueidentifier,
  "ClaveDelInsumo" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleSurtidoRequisicions" (
  "ItemId" uniqueidentifier NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "SurtidoRequisicion_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleTraspasoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "Unidad" nvarchar(80),
  "ClaveInsumo" nvarchar(80),
  "RecursoId" uniqueidentifier NOT NULL,
  "CantidadExistente" decimal NOT NULL,
  "MontoDelTraspaso" decimal NOT NULL,
  "CantidadATraspasar" decimal NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Traspaso_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DetalleUnidades" (
  "ItemId" uniqueidentifier NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Insumo_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Devolucions" (
  "ItemId" uniqueidentifier NOT NULL,
  "SolicitudDeSurtidoId" uniqueidentifier NOT NULL,
  "Fecha" datetime NOT NULL,
  "Status" int NOT NULL,
  "ClaveSolicitudDeSurtido" nvarchar,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "SolicitudDeSurtido_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "DocumentoIntercambios" (
  "ItemId" uniqueidentifier NOT NULL,
  "Tipo" int NOT NULL,
  "Estado" int NOT NULL,
  "FechaDeAlta" datetime NOT NULL,
  "FechaDeProcesamiento" datetime NOT NULL,
  "Contenido" nvarchar,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Facturas" (
  "ItemId" uniqueidentifier NOT NULL,
  "Fecha" datetime NOT NULL,
  "ProveedorClave" nvarchar(80) NOT NULL,
  "Numero" nvarchar,
  "Folio" nvarchar,
  "IdProveedor" uniqueidentifier NOT NULL,
  "Importe" decimal NOT NULL,
  "ImportePagado" decimal NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Familias" (
  "ItemId" uniqueidentifier NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "FolioValues" (
  "ItemId" uniqueidentifier NOT NULL,
  "FolioCotizaciones_Value" int NOT NULL,
  "FolioComparativos_Value" int NOT NULL,
  "FolioRequisiciones_Value" int NOT NULL,
  "FolioOrdenesDeCompra_Value" int NOT NULL,
  "FolioFactura_Value" int NOT NULL,
  "FolioSurtido_Value" int NOT NULL,
  "FolioPedido_Value" int NOT NULL,
  "FolioCatalogos_Value" int NOT NULL,
  "FolioTraspasos_Value" int NOT NULL,
  "FolioAlmacenes_Value" int NOT NULL,
  "FolioSolicitudDeSurtido_Value" int NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Insumos" (
  "ItemId" uniqueidentifier NOT NULL,
  "TipoDeInsumo" int NOT NULL,
  "Indivisible" bit NOT NULL,
  "UnidadVista" nvarchar(80),
  "UnidadBase" nvarchar(80),
  "ClaveFamilia" nvarchar(80),
  "FamiliaId" uniqueidentifier NOT NULL,
  "CategoriaDeManejo" nvarchar(80),
  "UnidadDeManejo" nvarchar(80),
  "UnidadUniversal" nvarchar(80),
  "Corporativo" bit NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "ItemAlmacens" (
  "ItemId" uniqueidentifier NOT NULL,
  "ClaveInsumo" nvarchar(80) NOT NULL,
  "Unidad" nvarchar(80),
  "Tipo" nvarchar(80),
  "ProyectoClave" nvarchar(80) NOT NULL,
  "TipoMovimiento" nvarchar(20),
  "ClaveDocumento" nvarchar(80),
  "GuidDocumento" uniqueidentifier NOT NULL,
  "Cantidad" decimal NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "MovimientoBitacoras" (
  "ItemId" uniqueidentifier NOT NULL,
  "Catalogo" nvarchar(30),
  "Fecha" datetime NOT NULL,
  "UsuarioClave" nvarchar(80),
  "TipoOperacion" int NOT NULL,
  "AutorizanteClave" nvarchar(80),
  "DocumentoClave" nvarchar(80),
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "OrdenDeCompras" (
  "ItemId" uniqueidentifier NOT NULL,
  "Fecha" datetime NOT NULL,
  "FechaDeEntrega" datetime NOT NULL,
  "ProveedorClave" nvarchar(80) NOT NULL,
  "ProveedorId" uniqueidentifier NOT NULL,
  "TipoOrdenDeCompra" int NOT NULL,
  "ProyectoClave" nvarchar(80),
  "ProyectoId" uniqueidentifier NOT NULL,
  "RequisicionClave" nvarchar(80) NOT NULL,
  "RequisicionSerie" nvarchar(5),
  "RequisicionId" uniqueidentifier NOT NULL,
  "Status" int NOT NULL,
  "Importe" decimal NOT NULL,
  "ImporteSurtido" decimal NOT NULL,
  "PorcentajeDeDescuentoGlobal" decimal NOT NULL,
  "DescuentoGlobal" decimal NOT NULL,
  "PorcentajeDeFlete" decimal NOT NULL,
  "Flete" decimal NOT NULL,
  "PorcentajeDeIva" decimal NOT NULL,
  "Iva" decimal NOT NULL,
  "ResponsableDeProyecto" nvarchar(80),
  "DireccionDeEntrega_Pais" nvarchar,
  "DireccionDeEntrega_CalleNumeroColonia" nvarchar,
  "DireccionDeEntrega_Estado" nvarchar,
  "DireccionDeEntrega_CodigoPostal" nvarchar,
  "Observaciones" nvarchar,
  "CondicionesDePago" nvarchar(20),
  "SurtidaEnMultiplesSolicitudes" bit NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Pagos" (
  "ItemId" uniqueidentifier NOT NULL,
  "ClaveBanco" nvarchar(80),
  "IdBanco" uniqueidentifier NOT NULL,
  "Cheque" nvarchar(50),
  "Referencia" nvarchar(50),
  "Importe" decimal NOT NULL,
  "Fecha" datetime NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Factura_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Parametroes" (
  "ItemId" uniqueidentifier NOT NULL,
  "Nombre" nvarchar(50),
  "Valor" nvarchar,
  "FiltroLaboral" nvarchar,
  "Proveedores" nvarchar,
  "DecuentoPorPagoAnticipadoUSD" decimal NOT NULL,
  "DecuentoPorPagoAnticipadoMXN" decimal NOT NULL,
  "DecuentoPorPagoAnticipadoEUR" decimal NOT NULL,
  "PeriodoCreditoUSD" int NOT NULL,
  "PeriodoCreditoMXN" int NOT NULL,
  "PeriodoCreditoEUR" int NOT NULL,
  "ProveedoresOrdenDeCompraXLS" int NOT NULL,
  "ProveedoresWEB" nvarchar,
  "Impuesto" decimal NOT NULL,
  "Utilidad" decimal NOT NULL,
  "Indirecto" decimal NOT NULL,
  "Financiamiento" decimal NOT NULL,
  "Cargo" decimal NOT NULL,
  "TextoIzquierdaVsDerecha" nvarchar,
  "ExcelFormat" nvarchar,
  "CondicionesComerciales" nvarchar,
  "Consideraciones" nvarchar,
  "CondicionesGenerales" nvarchar,
  "DecimalesPrecios" int NOT NULL,
  "DecimalesCantidades" int NOT NULL,
  "DecimalesPorcentajes" int NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Personas" (
  "ItemId" uniqueidentifier NOT NULL,
  "Nombre" nvarchar(80),
  "Puesto" nvarchar(80),
  "Departamento" nvarchar(80),
  "Telefono" nvarchar(20),
  "Email" nvarchar(100) NOT NULL,
  "Direccion_Pais" nvarchar,
  "Direccion_CalleNumeroColonia" nvarchar,
  "Direccion_Estado" nvarchar,
  "Direccion_CodigoPostal" nvarchar,
  "Tipo" int NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Discriminator" nvarchar(128) NOT NULL,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Proveedors" (
  "ItemId" uniqueidentifier NOT NULL,
  "Direccion_Pais" nvarchar,
  "Direccion_CalleNumeroColonia" nvarchar,
  "Direccion_Estado" nvarchar,
  "Direccion_CodigoPostal" nvarchar,
  "Nombre" nvarchar(100),
  "Telefono1" nvarchar(20),
  "Telefono2" nvarchar(20),
  "Telefono3" nvarchar(20),
  "RFC" nvarchar(25),
  "Activo" bit NOT NULL,
  "Familia" nvarchar(80),
  "Zona" nvarchar(5),
  "URL" nvarchar(35),
  "Contacto_Nombre" nvarchar,
  "Contacto_Telefono" nvarchar,
  "Contacto_Apellido" nvarchar,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Proyectoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "NumeroDeCliente" int NOT NULL,
  "Nombre" nvarchar(80),
  "Direccion_Pais" nvarchar,
  "Direccion_CalleNumeroColonia" nvarchar,
  "Direccion_Estado" nvarchar,
  "Direccion_CodigoPostal" nvarchar,
  "Conectar" int NOT NULL,
  "Importar" int NOT NULL,
  "ResponsableId" uniqueidentifier NOT NULL,
  "ResponsableClave" nvarchar(80),
  "ResponsableEMail" nvarchar(100),
  "ResponsableNombre" nvarchar(80),
  "Status" int NOT NULL,
  "Path" nvarchar(255),
  "baseDeDatos" nvarchar(255),
  "UserId" nvarchar(255),
  "IsDataRepositoryLocal" bit NOT NULL,
  "IntegratedSecurity" bit NOT NULL,
  "Password" nvarchar(20),
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Requisicions" (
  "ItemId" uniqueidentifier NOT NULL,
  "Fecha" datetime NOT NULL,
  "FechaEnProyecto" datetime NOT NULL,
  "ProyectoClave" nvarchar(80),
  "ProyectoId" uniqueidentifier NOT NULL,
  "Observaciones" nvarchar,
  "GeneradaPor" nvarchar(20),
  "ContratoId" nvarchar(80),
  "TareaId" nvarchar(80),
  "OrdenDeTrabajoId" nvarchar(80),
  "TipoRequisicion" int NOT NULL,
  "TipoDetalles" int NOT NULL,
  "TipoAgrupado" int NOT NULL,
  "Corporativa" bit NOT NULL,
  "PorcentajeCotizado" decimal NOT NULL,
  "PorcentajeSolicitado" decimal NOT NULL,
  "PorcentajeOrdenado" decimal NOT NULL,
  "PorcentajeSurtido" decimal NOT NULL,
  "TotalmenteSurtida" bit NOT NULL,
  "TotalmenteOrdenada" bit NOT NULL,
  "ClaveOrigen" nvarchar(80),
  "Status" int NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "SolicitudDeSurtido_ItemId" uniqueidentifier,
  "OrdenDeCompra_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "SolicitudDeSurtidoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "Fecha" datetime NOT NULL,
  "FechaEnProyecto" datetime NOT NULL,
  "Observaciones" nvarchar,
  "ProyectoClave" nvarchar(80),
  "ProyectoId" uniqueidentifier NOT NULL,
  "Status" int NOT NULL,
  "RequisicionId" uniqueidentifier NOT NULL,
  "RequisicionClave" nvarchar(80),
  "OrdenDeCompraClave" nvarchar(80),
  "OrdenDeCompraId" uniqueidentifier NOT NULL,
  "ProveedorClave" nvarchar(80),
  "ProveedorId" uniqueidentifier NOT NULL,
  "Direccion_Pais" nvarchar,
  "Direccion_CalleNumeroColonia" nvarchar,
  "Direccion_Estado" nvarchar,
  "Direccion_CodigoPostal" nvarchar,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Requisicion_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Surtidoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "Fecha" datetime NOT NULL,
  "ProyectoClave" nvarchar(80) NOT NULL,
  "ProyectoId" uniqueidentifier NOT NULL,
  "ClaveRequisicion" nvarchar(80) NOT NULL,
  "RequisicionId" uniqueidentifier NOT NULL,
  "Status" int NOT NULL,
  "ClaveSolicitudDeSurtido" nvarchar(80) NOT NULL,
  "SolicitudDeSurtidoId" uniqueidentifier NOT NULL,
  "ClaveReqASurtir" nvarchar,
  "Observaciones" nvarchar,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  "Requisicion_ItemId" uniqueidentifier,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "SurtidoRequisicions" (
  "ItemId" uniqueidentifier NOT NULL,
  "Fecha" datetime NOT NULL,
  "Obraclave" nvarchar(80),
  "ClaveRequisicion" nvarchar(80),
  "RequisicionId" uniqueidentifier NOT NULL,
  "Observaciones" nvarchar,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
CREATE TABLE "Traspasoes" (
  "ItemId" uniqueidentifier NOT NULL,
  "Clave" nvarchar(80) NOT NULL,
  "Descripcion" nvarchar,
  PRIMARY KEY ("ItemId")
);
