-- Sample source schema HR for the Oracle stand-in (start.sh runs it once, as role hr, in database orcl): tables, a view,
-- primary, unique and foreign keys, a unique expression index, comments, a trigger, a procedure and a function.
CREATE TABLE regions (
  region_id integer PRIMARY KEY,
  region_name varchar(25) NOT NULL CONSTRAINT reg_name_uk UNIQUE);
CREATE TABLE departments (
  department_id integer CONSTRAINT dept_id_pk PRIMARY KEY,
  department_name varchar(30) NOT NULL,
  region_id integer CONSTRAINT dept_reg_fk REFERENCES regions ON DELETE CASCADE);
CREATE TABLE employees (
  employee_id integer CONSTRAINT emp_id_pk PRIMARY KEY,
  first_name varchar(20),
  last_name varchar(25) NOT NULL,
  email varchar(25) NOT NULL,
  hire_date date NOT NULL DEFAULT current_date,
  salary numeric(8,2),
  department_id integer CONSTRAINT emp_dept_fk REFERENCES departments ON DELETE SET NULL,
  manager_id integer CONSTRAINT emp_manager_fk REFERENCES employees);
CREATE UNIQUE INDEX emp_email_uk ON employees (upper(email));
CREATE TABLE job_history (
  employee_id integer CONSTRAINT jhist_emp_fk REFERENCES employees,
  start_date date,
  end_date date NOT NULL,
  department_id integer CONSTRAINT jhist_dept_fk REFERENCES departments,
  CONSTRAINT jhist_id_pk PRIMARY KEY (employee_id, start_date));
CREATE TABLE job_history_notes (
  employee_id integer,
  start_date date,
  note text,
  CONSTRAINT jnote_jhist_fk FOREIGN KEY (employee_id, start_date) REFERENCES job_history);
COMMENT ON TABLE employees IS 'Employees of the company.';
COMMENT ON COLUMN employees.salary IS 'Monthly salary.';

CREATE VIEW emp_details_view AS
  SELECT e.employee_id, e.last_name, d.department_name FROM employees e LEFT JOIN departments d USING (department_id);

CREATE FUNCTION employee_count(p_department_id integer) RETURNS integer LANGUAGE sql AS
$$ SELECT count(*)::integer FROM employees WHERE department_id = p_department_id $$;

CREATE PROCEDURE add_job_history(p_employee_id integer, p_start_date date, p_end_date date, p_department_id integer)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO job_history (employee_id, start_date, end_date, department_id)
  VALUES (p_employee_id, p_start_date, p_end_date, p_department_id);
END $$;

CREATE FUNCTION update_job_history() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
  CALL add_job_history(OLD.employee_id, OLD.hire_date, current_date, OLD.department_id);
  RETURN NEW;
END $$;
CREATE TRIGGER update_job_history AFTER UPDATE OF department_id ON employees FOR EACH ROW EXECUTE FUNCTION update_job_history();
