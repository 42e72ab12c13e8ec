-- Base de facturación de ConsoleApp1: las tablas y los procedimientos que llama src/Utils/data.cs.

CREATE TABLE facturas (
    n_factura        varchar(30) NOT NULL PRIMARY KEY,
    secuencia_fiscal int         NULL
);
GO

CREATE TABLE facturas_lineas (
    n_factura   varchar(30)   NOT NULL REFERENCES facturas (n_factura),
    codigo      nvarchar(100) NOT NULL,
    descripcion nvarchar(100) NOT NULL,
    cantidad    int           NOT NULL,
    precio      decimal(18,2) NOT NULL,
    impuesto    decimal(18,2) NOT NULL
);
GO

CREATE PROCEDURE facturas_detalle
    @n_factura varchar(30)
AS
BEGIN
    SELECT codigo, descripcion, cantidad, precio, impuesto
    FROM facturas_lineas
    WHERE n_factura = @n_factura;
END
GO

CREATE PROCEDURE P_SET_SECUENCIA_FISCAL
    @n_factura        varchar(30),
    @secuencia_fiscal int,
    @respuesta        int OUTPUT
AS
BEGIN
    UPDATE facturas SET secuencia_fiscal = @secuencia_fiscal WHERE n_factura = @n_factura;
    SET @respuesta = CASE WHEN @@ROWCOUNT > 0 THEN 1 ELSE 0 END;
END
GO
